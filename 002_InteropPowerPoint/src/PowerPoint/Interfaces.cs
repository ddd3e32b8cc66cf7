namespace PowerPoint
{
    public interface Collection : System.Collections.IEnumerable
    {
        object _Index(int index);
        int Count { get; }
        Application Application { get; }
        object Parent { get; }
    }

    public interface _Presentation { }
    public interface Presentation
    {
        Slides Slides { get; }
        void SaveAs(string FileName, PpSaveAsFileType FileFormat, Office.MsoTriState EmbedTrueTypeFonts);
        void Close();
    }
    public interface PresEvents_Event { }
    public interface Application
    {
        Presentations Presentations { get; }
        Office.MsoTriState Visible { get; set; }
        PpWindowState WindowState { get; set; }
        void Quit();
    }
    public interface ActionSettings { }
    public interface Adjustments { }
    public interface AnimationSettings { }
    public interface CalloutFormat { }
    public interface Cell { }
    public interface ColorFormat { }
    public interface ColorScheme { }
    public interface Columns { }
    public interface ConnectorFormat { }
    public interface HeadersFooters { }
    public interface Hyperlinks { }
    public interface LineFormat { }
    public interface LinkFormat { }
    public interface Master { }
    public interface NamedSlideShows { }
    public interface OLEFormat
    {
        string ProgID { get; }
    }
    public interface Pane { }
    public interface Panes { }
    public interface PictureFormat { }
    public interface PlaceholderFormat { }
    public interface Rows { }
    public interface Selection { }
    public interface ShadowFormat { }
    public interface ShapeRange { }
    public interface Shapes
    {
        int Count { get; }
        Shape Item(object index);
    }
    public interface Slide
    {
        string Name { get; }
        Shapes Shapes { get; }
    }

    public interface Slides
    {
        int Count { get; }
        Slide Item(object index);
    }
    public interface SlideShowWindow { }
    public interface SoundEffect { }
    public interface SoundFormat { }
    public interface TextFrame
    {
        TextRange TextRange { get; }
    }

    public interface TextRange
    {
        string Text { get; }
    }
    public interface ThreeDFormat { }
    public interface View { }
}
