// Stands in for the PowerPoint program (the COM coclass PowerPoint.ApplicationClass that the importer
// PPT_Import.cs starts): it opens PowerPoint Open XML files (.pptx) itself and hands out the slides and the
// shapes' text through 002_InteropPowerPoint's interfaces. Only the members the project calls.
namespace PowerPoint
{
    using System;
    using System.Collections;

    public class ApplicationClass : Application
    {
        private PptxPresentations presentations = new PptxPresentations();
        private Office.MsoTriState visible;
        private PpWindowState windowState;

        public Presentations Presentations { get { return presentations; } }
        public Office.MsoTriState Visible { get { return visible; } set { visible = value; } }
        public PpWindowState WindowState { get { return windowState; } set { windowState = value; } }

        public void Quit()
        {
        }
    }

    // Stands in for PowerPoint's Presentations collection: Open reads a .pptx file.
    internal class PptxPresentations : Presentations
    {
        public Presentation Open(string FileName, Office.MsoTriState ReadOnly, Office.MsoTriState Untitled, Office.MsoTriState WithWindow)
        {
            return new PptxPresentation(FileName);
        }

        // members the interface demands but the project does not call
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
        public object _Index(int index) { throw new NotImplementedException(); }
        public int Count { get { throw new NotImplementedException(); } }
        public Application Application { get { throw new NotImplementedException(); } }
        public object Parent { get { throw new NotImplementedException(); } }
        public Presentation Item(object index) { throw new NotImplementedException(); }
        public Presentation Add(Office.MsoTriState WithWindow) { throw new NotImplementedException(); }
    }
}
