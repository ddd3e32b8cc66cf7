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
    public interface Presentation { }
    public interface PresEvents_Event { }
    public interface Application { }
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
    public interface OLEFormat { }
    public interface Pane { }
    public interface Panes { }
    public interface PictureFormat { }
    public interface PlaceholderFormat { }
    public interface Rows { }
    public interface Selection { }
    public interface ShadowFormat { }
    public interface ShapeRange { }
    public interface Shapes { }
    public interface Slide { }
    public interface SlideShowWindow { }
    public interface SoundEffect { }
    public interface SoundFormat { }
    public interface TextFrame { }
    public interface ThreeDFormat { }
    public interface View { }
}
