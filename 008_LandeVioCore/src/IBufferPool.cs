using System;

namespace LandeVio.Core
{
    /// <summary>
    /// バッファーのプールを実現するインターフェイスです。
    /// </summary>
    public interface IBufferPool : IPool<Byte[]>
    {
        /// <summary>
        /// プールしているバッファーのサイズ。
        /// </summary>
        /// <value>プールしているバッファーのサイズ。</value>
        int BufferSize { get; }
    }
}
