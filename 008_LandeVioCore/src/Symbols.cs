/*
 * Defines three enumerations with explicit numeric values. Each member carries a
 * DictionaryStringAttribute whose resource key is the enum name followed by the member name, for
 * example EncodingANSI or ImportTypeFixedLength.
 */
namespace LandeVio.Core {
    /// <summary>
    ///符号化に使用するエンコードを指定します。
    ///</summary>
    public enum Encoding {
        
        /// <summary>
        ///ANSI
        ///</summary>
        [LandeVio.Core.DictionaryStringAttribute(ResourceKey="EncodingANSI")]
        ANSI = 0,
        
        /// <summary>
        ///OEM
        ///</summary>
        [LandeVio.Core.DictionaryStringAttribute(ResourceKey="EncodingOEM")]
        OEM = 1,
        /// <summary>
        /// Like the members above, it follows the same key pattern, EncodingASCII.
        /// </summary>
        [LandeVio.Core.DictionaryStringAttribute(ResourceKey="EncodingASCII")]
        ASCII = 2,
    }
    
    /// <summary>
    ///インポート ファイルの形式を指定します。
    ///</summary>
    public enum ImportType {
        
        /// <summary>
        ///記号で区切られた形式
        ///</summary>
        [LandeVio.Core.DictionaryStringAttribute(ResourceKey="ImportTypeDelimited")]
        Delimited = 0,
        
        /// <summary>
        ///固定の長さ
        ///</summary>
        [LandeVio.Core.DictionaryStringAttribute(ResourceKey="ImportTypeFixedLength")]
        FixedLength = 1,
    }
    
    /// <summary>
    ///後で印刷するファイルの状態を示します。
    ///</summary>
    public enum PrintLaterFileStatus {
        
        /// <summary>
        ///正常
        ///</summary>
        [LandeVio.Core.DictionaryStringAttribute(ResourceKey="PrintLaterFileStatusOK")]
        OK = 0,
        
        /// <summary>
        ///デバイス‘{0}’ ファイル‘{1}’が存在しません。
        ///</summary>
        [LandeVio.Core.DictionaryStringAttribute(ResourceKey="PrintLaterFileStatusMissing")]
        Missing = 1,
        /// <summary>
        /// The Missing text above takes two placeholders, {0} for the device and {1} for the file.
        /// Failed follows the same key pattern, PrintLaterFileStatusFailed.
        /// </summary>
        [LandeVio.Core.DictionaryStringAttribute(ResourceKey="PrintLaterFileStatusFailed")]
        Failed = 2,
    }
}
