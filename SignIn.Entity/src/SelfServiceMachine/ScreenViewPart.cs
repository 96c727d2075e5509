/*
 * Describes one item placed on a ScreenView: its name and type, position, size, font, colours,
 * alignment, text, image or template path, bound field name, z-order and visibility.
 */
namespace SignIn.Entity.SelfServiceMachine
{
    public class ScreenViewPart
    {
        /// <summary>
        /// Position and size start at -1 instead of 0, so an item whose layout is never assigned
        /// keeps -1 in these four values.
        /// </summary>
        public ScreenViewPart()
        {
            LocationX = -1;
            LocationY = -1;
            Width = -1;
            Height = -1;
        }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double LocationX { get; set; }
        public double LocationY { get; set; }
        public string FontSize { get; set; }
        public string FontColor { get; set; }
        public string FontName { get; set; }
        public int FontStyle { get; set; }
        public string ImagePath { get; set; }
        public string BackgroundColor { get; set; }
        public string Textalign { get; set; }
        public string Verticalalign { get; set; }
        public string Text { get; set; }
        public bool IsHide { get; set; }
        public string TemplatePath { get; set; }
        public string FieldName { get; set; }
        public string EditDisplayName { get; set; }
        public int ZIndex { get; set; }
    }
}
