namespace LandeVio.Core.Label
{
    using System;
    using LandeVio.Core;

    /// <summary>
    /// Operations that may be performed on a cut.
    /// </summary>
    public enum CutOperation
    {
        /// <summary>
        /// No operation.
        /// </summary>
        [DictionaryString(ResourceKey = "CutOperationNone")]
        None,

        /// <summary>
        /// Operation occurs before a label.
        /// </summary>
        [DictionaryString(ResourceKey = "CutOperationBefore")]
        Before,
        [DictionaryString(ResourceKey = "CutOperationTear")]
        Tear
    }

    /// <summary>
    /// Cutter mode of operation.
    /// </summary>
    public enum CutterMode
    {
        /// <summary>
        /// Print mode off.
        /// </summary>
        [DictionaryString(ResourceKey = "CutterModeOff")]
        Off,
        /// <summary>
        /// Print mode on each label.
        /// </summary>
        [DictionaryString(ResourceKey = "CutterModeEach")]
        Each,
        /// <summary>
        /// Print mode on end of print job.
        /// </summary>
        [DictionaryString(ResourceKey = "CutterModeEnd")]
        End,
        /// <summary>
        /// Print mode by value.
        /// </summary>
        [DictionaryString(ResourceKey = "CutterModeByValue")]
        ByValue,
        [DictionaryString(ResourceKey = "CutterModeTearOff90Labels")]
        TearOff90Labels
    }


    /// <summary>
    /// Label feed direction.
    /// </summary>
    public enum LabelFeed
    {
        /// <summary>
        /// Normal.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelFeedNormal")]
        Normal,
        /// <summary>
        /// Reverse.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelFeedReverse")]
        Reverse,
        [DictionaryString(ResourceKey = "LabelFeedHorizontal")]
        Horizontal,
        [DictionaryString(ResourceKey = "LabelFeedVertical")]
        Vertical,
        [DictionaryString(ResourceKey = "LabelFeedUnfed")]
        Unfed
    }

    /// <summary>
    /// Label media types.
    /// </summary>
    public enum LabelMedia
    {
        /// <summary>
        /// Continuous media.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelMediaContinuous")]
        Continuous,
        /// <summary>
        /// Gapped media.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelMediaGap")]
        Gap,
        /// <summary>
        /// Media with black-mark sensor.
        /// </summary>
        [DictionaryString(ResourceKey = "BlackMark")]
        BlackMark,
        [DictionaryString(ResourceKey = "LabelMediaBLine")]
        BLine,
        [DictionaryString(ResourceKey = "LabelMediaNone")]
        None,
        [DictionaryString(ResourceKey = "LabelMediaLinered")]
        Linered,
        [DictionaryString(ResourceKey = "LabelMediaNonremovable")]
        Nonremovable
    }

    /// <summary>
    /// Label orientation.
    /// </summary>
    public enum LabelOrientation
    {
        /// <summary>
        /// Portrait.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelOrientationPortrait")]
        Portrait,
        /// <summary>
        /// Landscape.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelOrientationLandscape")]
        Landscape
    }

    /// <summary>
    /// Label sizes.
    /// </summary>
    public enum LabelPaperSizes
    {
        /// <summary>
        /// User defined.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesUserDefined")]
        UserDefined,
        /// <summary>
        /// Letter.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesLetter")]
        Letter,
        /// <summary>
        /// Legal.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesLegal")]
        Legal,
        /// <summary>
        /// A3
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesA3")]
        A3,
        /// <summary>
        /// A4
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesA4")]
        A4,
        /// <summary>
        /// A5
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesA5")]
        A5,
        /// <summary>
        /// Statement.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesStatement")]
        Statement,
        /// <summary>
        /// Executive.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesExecutive")]
        Executive,
        /// <summary>
        /// Fan fold US.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesFanFoldUS")]
        FanFoldUS,
        /// <summary>
        /// Fan fold German.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesFanFoldGerman")]
        FanFoldGerman,
        /// <summary>
        /// Fan fold legal.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesFanFoldLegalGerman")]
        FanFoldLegalGerman,
        /// <summary>
        /// Selected by the printer.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelPaperSizesPrinterSelected")]
        PrinterSelected,
        [DictionaryString(ResourceKey = "LabelPaperSizesUser")]
        User,
        [DictionaryString(ResourceKey = "LabelPaperSizesThermal")]
        Thermal,
        [DictionaryString(ResourceKey = "LabelPaperSizesCustom")]
        Custom,
        [DictionaryString(ResourceKey = "LabelPaperSizesA4Rotated")]
        A4Rotated,
        [DictionaryString(ResourceKey = "LabelPaperSizesA6")]
        A6,
        [DictionaryString(ResourceKey = "LabelPaperSizesA6Rotated")]
        A6Rotated,
        [DictionaryString(ResourceKey = "LabelPaperSizesB4")]
        B4,
        [DictionaryString(ResourceKey = "LabelPaperSizesLetterRotated")]
        LetterRotated,
        [DictionaryString(ResourceKey = "LabelPaperSizesLegalRotated")]
        LegalRotated,
        [DictionaryString(ResourceKey = "LabelPaperSizesFolio")]
        Folio,
        [DictionaryString(ResourceKey = "LabelPaperSizesOficio8_5x13")]
        Oficio8_5x13,
        [DictionaryString(ResourceKey = "LabelPaperSizesStandardFanfold")]
        StandardFanfold
    }

    /// <summary>
    /// Label shape.
    /// </summary>
    public enum LabelShape
    {
        /// <summary>
        /// Rectangle.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelShapesRectangle")]
        Rectangle,

        /// <summary>
        /// Ellipse.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelShapesEllipse")]
        Ellipse,
        [DictionaryString(ResourceKey = "LabelShapeRoundedRectangle")]
        RoundedRectangle
    }

    /// <summary>
    /// Label type.
    /// </summary>
    public enum LabelType
    {
        /// <summary>
        /// Single.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelTypeSingle")]
        Single,
        /// <summary>
        /// Top.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelTypeTop")]
        Top,
        /// <summary>
        /// Bottom.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelTypeBottom")]
        Bottom,
        /// <summary>
        /// Duplex.
        /// </summary>
        [DictionaryString(ResourceKey = "LabelTypeDuplex")]
        Duplex,
        [DictionaryString(ResourceKey = "LabelTypeDoubleSided")]
        DoubleSided,
        [DictionaryString(ResourceKey = "LabelTypePerSide")]
        PerSide,
        [DictionaryString(ResourceKey = "LabelTypeContinuous")]
        Continuous
    }

    /// <summary>
    /// Perforate after settings.
    /// </summary>
    public enum PerforateAfter
    {
        /// <summary>
        /// Off.
        /// </summary>
        [DictionaryString(ResourceKey = "PerforateAfterOff")]
        Off,
        /// <summary>
        /// On.
        /// </summary>
        [DictionaryString(ResourceKey = "PerforateAfterOn")]
        On
    }

    /// <summary>
    /// Perforate before settings.
    /// </summary>
    public enum PerforateBefore
    {
        /// <summary>
        /// Off.
        /// </summary>
        [DictionaryString(ResourceKey = "PerforateBeforeOff")]
        Off,
        /// <summary>
        /// On.
        /// </summary>
        [DictionaryString(ResourceKey = "PerforateBeforeOn")]
        On
    }

    /// <summary>
    /// Reverse side orientation.
    /// </summary>
    public enum ReverseSide
    {
        /// <summary>
        /// Normal.
        /// </summary>
        [DictionaryString(ResourceKey = "ReverseSideNormal")]
        Normal,
        /// <summary>
        /// Rotated.
        /// </summary>
        [DictionaryString(ResourceKey = "ReverseSideRotated")]
        Rotated
    }

    /// <summary>
    /// Sensor type for detecting label edges.
    /// </summary>
    public enum SensorType
    {
        /// <summary>
        /// Continuous media.
        /// </summary>
        [DictionaryString(ResourceKey = "SensorTypeContinuous")]
        Continuous,
        /// <summary>
        /// Upper sensor.
        /// </summary>
        [DictionaryString(ResourceKey = "SensorTypeUpperMarker")]
        UpperMarker,
        /// <summary>
        /// Gap.
        /// </summary>
        [DictionaryString(ResourceKey = "SensorTypeGap")]
        Gap,
        /// <summary>
        /// Lower sensor.
        /// </summary>
        [DictionaryString(ResourceKey = "SensorTypeLowerMarker")]
        LowerMarker
    }
}
