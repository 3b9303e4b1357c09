// Stand-in for Infragistics.Win (the Infragistics WinForms controls are not served by any
// registry): the appearance objects and enums that designer code sets, and the UI element that
// the grid hands to MouseEnterElement/MouseLeaveElement.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed }
    public enum GradientStyle { Default, None, Horizontal, Vertical, Elliptical, ForwardDiagonal }
    public enum GradientAlignment { Default, Element }
    public enum TextTrimming { Default, None, EllipsisCharacter }
    public enum HeaderStyle { Default, WindowsXPCommand, XPThemed }
    public enum EmbeddableElementDisplayStyle { Default, Standard }

    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
    }

    /// <summary>
    /// Stored settings; the grid shows BackColor, ForeColor, FontData.Bold and
    /// TextHAlignAsString, the rest is kept for designer code only.
    /// </summary>
    public class Appearance
    {
        FontData fontData;

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public string TextHAlignAsString { get; set; }
        /// <summary>An image index into the grid's ImageList, or null.</summary>
        public object Image { get; set; }

        public FontData FontData
        {
            get { return fontData ?? (fontData = new FontData()); }
        }
    }

    /// <summary>The part of a control under the mouse; GetContext hands back the object it shows.</summary>
    public class UIElement
    {
        readonly object context;

        protected UIElement(object context)
        {
            this.context = context;
        }

        public object GetContext(Type type)
        {
            return type.IsInstanceOfType(context) ? context : null;
        }
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element)
        {
            Element = element;
        }

        public UIElement Element { get; private set; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
