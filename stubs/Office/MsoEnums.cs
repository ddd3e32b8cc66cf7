// Stands in for the Office core type library as imported under namespace Office (the old Interop.Office.dll,
// mso.dll): only the enums 002_InteropPowerPoint names, with the members it uses.
namespace Office
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoTriStateMixed = -2
    }

    public enum MsoScaleFrom
    {
        msoScaleFromTopLeft = 0
    }

    public enum MsoExtraInfoMethod
    {
        msoMethodGet = 0
    }

    public enum MsoAutoShapeType { }
    public enum MsoBlackWhiteMode { }
    public enum MsoEditingType { }
    public enum MsoEncoding { }
    public enum MsoFillType { }
    public enum MsoFlipCmd { }
    public enum MsoGradientColorType { }
    public enum MsoGradientStyle { }
    public enum MsoPatternType { }
    public enum MsoPresetGradientType { }
    public enum MsoPresetTexture { }
    public enum MsoSegmentType { }
    public enum MsoShapeType { }
    public enum MsoTextureType { }
    public enum MsoZOrderCmd { }
    public enum MsoTextEffectAlignment { }
    public enum MsoPresetTextEffectShape { }
    public enum MsoPresetTextEffect { }
}
