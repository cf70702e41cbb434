using System;

namespace LandeVio.Core
{
	/// <summary>
	/// シリアル ポートを扱うためのアダプター インターフェイスを表します。
	/// </summary>
	public interface ISerialPortAdapter : IDisposable
	{
		/// <summary>
		/// System.IO.Ports.SerialPort.ReadTimeout プロパティまたは System.IO.Ports.SerialPort.WriteTimeout プロパティが最初に設定される前の初期値。
		/// この定数値は -1 です。
		/// </summary>
		int InfiniteTimeout { get; }

		/// <summary>
		/// 入力バッファーにあるバイト数を取得します。 
		/// </summary>
		/// <value>入力バッファーにあるバイト数。</value>
		/// <exception cref="System.InvalidOperationException">ストリームが開かれていません。</exception>
		int BytesToRead { get; }

		/// <summary>
		/// あるバイト数の同期的な読み取り操作が完了するまでに、読み取りメソッドが待機する必要のある期間を示します。
		/// ミリ秒単位の値 (TimeSpan と同じ)、無限のタイムアウトは InfiniteTimeout を使用して示されます。
		/// 既定値は InfiniteTimeout です。
		/// </summary>
		/// <value>ミリ秒単位で測定したタイムアウトの値。</value>
		/// <exception cref="System.InvalidOperationException">
		/// 値が InfiniteTimeout に設定される前に、ポートが開かれていて、かつストリームが基本パイプに接続されていました。
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">System.IO.Ports.SerialPort.ReadTimeout プロパティが 0 以下に設定されています。 または値が InfiniteTimeout と等しくないです。</exception>
		int ReadTimeout { get; set; }

		/// <summary>
		/// あるバイト数の同期的な書き込み操作が完了するまでに、書き込みメソッドが待機する必要のある期間を示します。
		/// ミリ秒単位の値 (TimeSpan と同じ)、無限のタイムアウトは InfiniteTimeout を使用して示されます。
		/// 既定値は InfiniteTimeout です。
		/// </summary>
		/// <value>ミリ秒単位で測定したタイムアウトの値。</value>
		/// <exception cref="System.InvalidOperationException">
		/// 値が InfiniteTimeout に設定される前に、ポートが開かれていて、かつストリームが基本パイプに接続されていました。
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">System.IO.Ports.SerialPort.WriteTimeout プロパティが 0 以下に設定されています。 または値が InfiniteTimeout と等しくないです。</exception>
		int WriteTimeout { get; set; }

		/// <summary>
		/// <see cref="LandeVio.Core.ISerialPortAdapter">ISerialPortAdapter</see> オブジェクトの入力バッファーを破棄します。
		/// </summary>
		void DiscardInBuffer();

		/// <summary>
		/// <see cref="LandeVio.Core.ISerialPortAdapter">ISerialPortAdapter</see> オブジェクトの出力バッファーを破棄します。
		/// </summary>
		void DiscardOutBuffer();

		/// <summary>
		/// <see cref="LandeVio.Core.ISerialPortAdapter">ISerialPortAdapter</see> オブジェクトから読み込みます。
		/// </summary>
		/// <param name="buffer">入力データの格納先となるバイト配列。</param>
		/// <param name="offset">counnt パラメーターで指定されたバイト数の読み込みを開始する、バッファー内のバイトオフセット。</param>
		/// <param name="count">このメソッドが返す前に buffer に書き込むバイト数。</param>
		/// <returns>オブジェクトから読み込んだバイト数。</returns>
		/// <exception cref="System.ArgumentNullException">パラメータ buffer は null 値です。</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">パラメーター オフセットまたはカウントが 0 未満です。</exception>
		/// <exception cref="System.ArgumentException">
		/// パラメーター オフセット プラス パラメーター カウントがバッファー バッファーの長さ以上です。 
		/// </exception>
		/// <exception cref="System.InvalidOperationException">ストリームが開かれていません。</exception>
		/// <exception cref="System.TimeoutException">読み取りメソッドのタイムアウトが経過しました。</exception>
		/// <remarks>
		/// このメソッドは指定されたバイト数を読み取るか、または TimeSpan.Zero の ReadTimeout プロパティで指定された割合でストリームが入力バッファーを返します。
		/// </remarks>
		int Read(byte[] buffer, int offset, int count);

		/// <summary>
		/// <see cref="LandeVio.Core.ISerialPortAdapter">ISerialPortAdapter</see> オブジェクトに書き込みます。
		/// </summary>
		/// <param name="buffer">データを含むバイト配列。</param>
		/// <param name="offset">counnt パラメーターで指定された、バイトの書き込みを開始する 0 から始まるバイト オフセット。 </param>
		/// <param name="count">書き込むバイト数。</param>
		/// <exception cref="System.ArgumentNullException">パラメータ buffer は null 値です。</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">パラメーター オフセットまたはカウントが 0 未満です。</exception>
		/// <exception cref="System.ArgumentException">
		/// パラメーター オフセット プラス パラメーター カウントがバッファー バッファーの長さ以上です。 
		/// </exception>
		/// <exception cref="System.InvalidOperationException">
		/// ストリームが開かれていません。 
		/// </exception>
		/// <exception cref="System.TimeoutException">
		/// 書き込み操作が WriteTimeout ミリ秒内に完了せず、WriteTimeout が <see cref="InfiniteTimeout"/> に設定されていません。 
		/// </exception>
		void Write(byte[] buffer, int offset, int count);
	}
}
