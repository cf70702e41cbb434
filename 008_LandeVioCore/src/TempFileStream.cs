using System.IO;

namespace LandeVio.Core
{
    /// <summary>
    /// 一時ファイルを扱うための <see cref="System.IO.FileStream">FileStream</see> の実装クラスです。
    /// </summary>
    public sealed class TempFileStream : FileStream
    {
        /// <summary>
        /// Used by every constructor that takes no explicit buffer size.
        /// </summary>
        private const int DefaultBufferSize = 4096;

        /// <summary>
        /// <see cref="LandeVio.Core.TempFileStream">TempFileStream</see> 型の新しいインスタンスを初期化します。
        /// </summary>
        public TempFileStream() : base(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.Read, DefaultBufferSize, FileOptions.DeleteOnClose)
        {
        }

        /// <summary>
        /// <see cref="LandeVio.Core.TempFileStream">TempFileStream</see> 型の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="access">ファイルへのアクセス方法を定義する <see cref="System.IO.FileAccess">FileAccess</see> 値のビットごとの組み合わせ。</param>
        public TempFileStream(FileAccess access) : base(Path.GetTempFileName(), FileMode.Create, access, FileShare.Read, DefaultBufferSize, FileOptions.DeleteOnClose)
        {
        }

        /// <summary>
        /// <see cref="LandeVio.Core.TempFileStream">TempFileStream</see> 型の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="access">ファイルへのアクセス方法を定義する <see cref="System.IO.FileAccess">FileAccess</see> 値のビットごとの組み合わせ。</param>
        /// <param name="share">プロセス間でファイルを共有する方法を定義する <see cref="System.IO.FileShare">FileShare</see> 値のビットごとの組み合わせ。</param>
        public TempFileStream(FileAccess access, FileShare share) : base(Path.GetTempFileName(), FileMode.Create, access, share, DefaultBufferSize, FileOptions.DeleteOnClose)
        {
        }

        /// <summary>
        /// <see cref="LandeVio.Core.TempFileStream">TempFileStream</see> 型の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="access">ファイルへのアクセス方法を定義する <see cref="System.IO.FileAccess">FileAccess</see> 値のビットごとの組み合わせ。</param>
        /// <param name="share">プロセス間でファイルを共有する方法を定義する <see cref="System.IO.FileShare">FileShare</see> 値のビットごとの組み合わせ。</param>
        /// <param name="bufferSize">
        /// バイト単位で表される最小バッファサイズ。 
        /// データがバッファサイズより小さい場合は、バッファサイズ以上の大きさに拡張されます。
        /// </param>
        public TempFileStream(FileAccess access, FileShare share, int bufferSize) : base(Path.GetTempFileName(), FileMode.Create, access, share, bufferSize, FileOptions.DeleteOnClose)
        {
        }

        /// <summary>
        /// <see cref="LandeVio.Core.TempFileStream">TempFileStream</see> 型の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="buffer">ストリームの初期データ。</param>
        public TempFileStream(byte[] buffer) : base(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.Read, DefaultBufferSize, FileOptions.DeleteOnClose)
        {
            // A null buffer throws here, after the temp file has been created and opened.
            this.Write(buffer, 0, buffer.Length);
            // Rewinds so that the first read returns the initial data rather than reaching end of
            // stream.
            this.Seek(0, SeekOrigin.Begin);
        }
    }
}
