namespace PowerPoint
{
    public enum PpArrangeStyle
    {
        ppArrangeTiled = 1
    }

    public enum PpExportMode
    {
        ppRelativeToSlide = 1
    }

    public enum PpSaveAsFileType
    {
        ppSaveAsPresentation = 1,
        ppSaveAsDefault = 11,
        ppSaveAsHTML = 12
    }

    public enum PpDirection { }
    public enum PpEntryEffect { }
    public enum PpMediaType { }
    public enum PpPrintColorType { }
    public enum PpPrintHandoutOrder { }
    public enum PpPrintOutputType { }
    public enum PpPrintRangeType { }
    public enum PpShapeFormat { }
    public enum PpSlideLayout { }
    public enum PpSlideShowAdvanceMode { }
    public enum PpSlideShowRangeType { }
    public enum PpSlideShowType { }
    public enum PpTabStopType { }
    public enum PpTransitionSpeed { }
    public enum PpViewType { }
    public enum PpWindowState
    {
        ppWindowMinimized = 2
    }
}
