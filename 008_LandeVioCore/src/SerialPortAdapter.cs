using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;

namespace LandeVio.Core
{
    /// <summary>
    /// <see cref="System.IO.Ports.SerialPort"/> の アダプター クラスです。
    /// </summary>
    public sealed class SerialPortAdapter : ISerialPortAdapter
    {
        /// <summary>
        /// The adapter owns this port: disposing the adapter disposes it, so callers must not
        /// dispose it separately while the adapter is still in use.
        /// </summary>
        private SerialPort m_sp;
        /// <summary>
        /// Set once on the first Dispose call so later calls return immediately and the port is
        /// disposed at most once.
        /// </summary>
        private bool m_disposed;

        /// <summary>
        /// <see cref="LandeVio.Core.SerialPortAdapter">SerialPortAdapter</see> 型の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="serialPort"><see cref="System.IO.Ports.SerialPort">SerialPort</see> 型の新しいインスタンス。</param>
        /// <exception cref="System.ArgumentNullException">パラメータ serialPort は null 値です。</exception>
        [SuppressMessage("Microsoft.Reliability", "CA2000:スコープ外であることが明確なオブジェクトを破棄してください")]
        public SerialPortAdapter(SerialPort serialPort)
        {
            // Rejected here so that every member can forward to the port without its own null
            // check.
            if (serialPort == null)
            {
                throw new ArgumentNullException("serialPort");
            }

            m_sp = serialPort;
        }

        /// <summary>
        /// System.IO.Ports.SerialPort.ReadTimeout プロパティまたは System.IO.Ports.SerialPort.WriteTimeout プロパティが最初に設定される前の初期値。
        /// この定数値は -1 です。
        /// </summary>
        public int InfiniteTimeout
        {
            // Exposed as an instance member so callers holding only the interface can compare
            // timeouts against the framework constant.
            get { return SerialPort.InfiniteTimeout; }
        }

        /// <summary>
        /// 入力バッファーにあるバイト数を取得します。 
        /// </summary>
        /// <value>入力バッファーにあるバイト数。</value>
        /// <exception cref="System.InvalidOperationException">ストリームが開かれていません。</exception>
        public int BytesToRead
        {
            // Forwarded unchanged, so the port's own exceptions, such as a closed-port error,
            // reach the caller directly.
            get { return m_sp.BytesToRead; }
        }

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
        public int ReadTimeout
        {
            get { return m_sp.ReadTimeout; }

            // No validation here; range checks and their exceptions come from the wrapped port.
            set { m_sp.ReadTimeout = value; }
        }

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
        public int WriteTimeout
        {
            get { return m_sp.WriteTimeout; }

            set { m_sp.WriteTimeout = value; }
        }

        /// <summary>
        /// <see cref="LandeVio.Core.ISerialPortAdapter">ISerialPortAdapter</see> オブジェクトの入力バッファーを破棄します。
        /// </summary>
        public void DiscardInBuffer()
        {
            m_sp.DiscardInBuffer();
        }

        /// <summary>
        /// <see cref="LandeVio.Core.ISerialPortAdapter">ISerialPortAdapter</see> オブジェクトの出力バッファーを破棄します。
        /// </summary>
        public void DiscardOutBuffer()
        {
            m_sp.DiscardOutBuffer();
        }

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
        public int Read(byte[] buffer, int offset, int count)
        {
            // Returns the number of bytes actually read, which can be fewer than count, so callers
            // must loop when they need an exact length.
            return m_sp.Read(buffer, offset, count);
        }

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
        public void Write(byte[] buffer, int offset, int count)
        {
            // Blocks until the bytes are queued or WriteTimeout elapses.
            m_sp.Write(buffer, offset, count);
        }

        /// <summary>
        /// このインスタンスにアダプトされている <see cref="System.IO.Ports.SerialPort"/> 型のインスタンスを取得します。
        /// </summary>
        /// <value>このインスタンスにアダプトされている <see cref="System.IO.Ports.SerialPort"/> 型のインスタンス。</value>
        public SerialPort SerialPort
        {
            // Gives direct access to the wrapped port for settings the interface does not cover;
            // changes made through it affect this adapter.
            get { return m_sp; }
        }

        /// <summary>
        /// この SerialPortAdapter が使用しているすべてのリソースを解放します。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The class has no finalizer, so this call only follows the standard dispose pattern.
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Usage", "CA1816:Dispose メソッドは SuppressFinalize を呼び出す必要があります")]
        private void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless.
            if (m_disposed)
            {
                return;
            }

            m_disposed = true;

            // Only the managed port is released, and only on an explicit Dispose call.
            if (!disposing)
            {
                return;
            }

            m_sp.Dispose();
        }
    }
}
