// Plain stand-in for the commercial chart control (graphics value types), which can't be had here.
// The style types only hold what the program sets on them.
using System.Drawing;

namespace Nevron.GraphicsCore
{
    public enum GradientStyle { Horizontal, Vertical }
    public enum GradientVariant { Variant2 }
    public enum LinePattern { Dot }
    public enum ShadowType { Solid, GaussianBlur }
    public enum NRelativeUnit { ParentPercentage }
    public enum NGraphicsUnit { Pixel }

    public struct NLength
    {
        public float Value;
        public object Unit; // null: the default unit
        public NLength(float value) { Value = value; Unit = null; }
        public NLength(float value, NRelativeUnit unit) { Value = value; Unit = unit; }
        public NLength(float value, NGraphicsUnit unit) { Value = value; Unit = unit; }
    }

    public class NVector3DF
    {
        public float X, Y, Z;
        public NVector3DF() { }
        public NVector3DF(float x, float y, float z) { X = x; Y = y; Z = z; }
    }

    public class NRange1DD
    {
        public double Begin, End;
        public NRange1DD(double begin, double end) { Begin = begin; End = end; }
        public double GetBeginValue() { return Begin; }
        public double GetEndValue() { return End; }
    }

    public struct NMarginsL
    {
        public int Left, Top, Right, Bottom;
        public NMarginsL(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public struct NPointL
    {
        public int X, Y;
        public NPointL(int x, int y) { X = x; Y = y; }
    }

    public struct NRectangleF
    {
        public float X, Y, Width, Height;
        public NRectangleF(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }
    }

    public struct NSize
    {
        public int Width, Height;
        public NSize(int width, int height) { Width = width; Height = height; }
    }

    public struct NResolution
    {
        public float DpiX, DpiY;
        public NResolution(float dpiX, float dpiY) { DpiX = dpiX; DpiY = dpiY; }
    }

    public class NJpegImageFormat { }

    public abstract class NFillStyle { }

    public class NColorFillStyle : NFillStyle
    {
        public Color Color;
        public NColorFillStyle(Color color) { Color = color; }
    }

    public class NGradientFillStyle : NFillStyle
    {
        public GradientStyle Style;
        public GradientVariant Variant;
        public Color BeginColor, EndColor;
        public NGradientFillStyle(GradientStyle style, GradientVariant variant, Color beginColor, Color endColor)
        {
            Style = style; Variant = variant; BeginColor = beginColor; EndColor = endColor;
        }
    }

    public class NStrokeStyle
    {
        public Color Color { get; set; } = Color.Black;
        public NLength Width { get; set; } = new NLength(1);
        public LinePattern Pattern { get; set; }
        public NStrokeStyle() { }
        public NStrokeStyle(Color color) { Color = color; }
    }

    public class NShadowStyle
    {
        public ShadowType Type { get; set; }
        public Color Color { get; set; }
        public NLength FadeLength { get; set; }
        public NPointL Offset { get; set; }
    }

    /// <summary>Graphics handed to paint callbacks; the stand-in never paints, so this keeps nothing.</summary>
    public class NGraphics
    {
        public void PaintEllipse(NFillStyle fillStyle, NStrokeStyle strokeStyle, NRectangleF rect) { }
    }
}
