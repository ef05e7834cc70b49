// Stand-in for SharpGL (SharpGL.Enumerations, SharpGL.Version and the WinForms render enums):
// only the values 012 TorsaNor.Gr names; numbers are the OpenGL ones.
namespace SharpGL.Enumerations
{
    public enum BeginMode : uint { Triangles = 0x0004, Quads = 0x0007 }
    public enum ClipPlaneName : uint { ClipPlane0 = 0x3000 }
    public enum BlendingSourceFactor : uint { SourceAlpha = 0x0302 }
    public enum BlendingDestinationFactor : uint { OneMinusSourceAlpha = 0x0303 }
}

namespace SharpGL.Version
{
    public enum OpenGLVersion { OpenGL2_1 }
}

namespace SharpGL
{
    public enum RenderContextType { DIBSection }
    public enum RenderTrigger { Manual }
}
