using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using SignIn.ChestCardDesigner;
using SignIn.ChestCardDesigner.EventArgs;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using Xunit;

namespace SignIn.Tests.ChestCardDesigner
{
    /// <summary>
    /// The badge designer as its host uses it: a saved ChestCardDesign is opened in UcDesigner (style -> canvas and
    /// layers), saved through the Save button (canvas -> style, handed out by the Saving event) and the saved style is
    /// printed for an attendee the way badges are printed (ChestCardDesignExt, as ChestCardCoverGenerator does).
    /// Runs under xvfb: the designer is shown in a form.
    /// </summary>
    public class ChestCardDesignerTests : IDisposable
    {
        // The tests open the designer inside a current event, as the program does; the one before is restored after.
        private readonly CLEvent _oldEvent = ApplicationFramework.CurrentEvent;

        public void Dispose()
        {
            ApplicationFramework.ChangeCurrentEvent(_oldEvent);
        }

        private static ChestCardCanvas SaveInDesigner(ChestCardDesign design)
        {
            DesignerEventArgs saved = null;
            using (var form = new Form { Size = new Size(1280, 800) })
            {
                var designer = new UcDesigner(design) { Dock = DockStyle.Fill };
                designer.Saving += (s, e) => { saved = e; e.Handled = true; };
                form.Controls.Add(designer);
                form.Show();
                Application.DoEvents();
                Click(designer.Controls.Find("btnSave", true).Single());
            }
            Assert.NotNull(saved);
            return saved.FrontStyle;
        }

        [Fact]
        public void DesignWithFieldAndQrLayersSavesBackAndPrintsForAJoin()
        {
            var design = new ChestCardDesign
            {
                DesignId = 7,
                Title = "VIP",
                FrontStyle = new ChestCardCanvas
                {
                    Width = 90,
                    Height = 120,
                    Layers = new List<ChestCardLayer>
                    {
                        new ChestCardLayer
                        {
                            Name = "RealName", Text = "姓名", Left = 10, Top = 10, Width = 70, Height = 15,
                            Font = "DejaVu Sans, 30px", ForeColorArgb = Color.Red.ToArgb(),
                            TextAlign = (int)ContentAlignment.MiddleCenter
                        },
                        new ChestCardLayer
                        {
                            Name = CLEventUserJoinField.CodeImageField.FieldName, Left = 25, Top = 40, Width = 40, Height = 40,
                            EnableExtendUrl = true, ExtendUrl = "http://127.0.0.1/s?c="
                        }
                    }
                }
            };

            var saved = SaveInDesigner(design);

            Assert.Equal(90m, saved.Width);
            Assert.Equal(120m, saved.Height);
            Assert.Equal(2, saved.Layers.Count);
            var name = saved.Layers[0];
            Assert.Equal("RealName", name.Name);
            Assert.Equal("姓名", name.Text);
            Assert.Equal(Color.Red.ToArgb(), name.ForeColorArgb);
            Assert.Equal((int)ContentAlignment.MiddleCenter, name.TextAlign);
            Assert.Equal(30f, SignIn.Framework.Helper.FontHelper.GetFontByName(name.Font).Size);
            var qr = saved.Layers[1];
            Assert.Equal("CodeImage", qr.Name);
            Assert.True(qr.EnableExtendUrl);
            Assert.Equal("http://127.0.0.1/s?c=", qr.ExtendUrl);
            // Millimetres go through whole pixels in the designer: within a pixel (0.27 mm) of the given values.
            foreach (var pair in new[] { Tuple.Create(name, 10d, 10d, 70d, 15d), Tuple.Create(qr, 25d, 40d, 40d, 40d) })
            {
                Assert.InRange(pair.Item1.Left, pair.Item2 - 0.27, pair.Item2 + 0.27);
                Assert.InRange(pair.Item1.Top, pair.Item3 - 0.27, pair.Item3 + 0.27);
                Assert.InRange(pair.Item1.Width, pair.Item4 - 0.27, pair.Item4 + 0.27);
                Assert.InRange(pair.Item1.Height, pair.Item5 - 0.27, pair.Item5 + 0.27);
            }

            // Opening the saved style again and saving it changes nothing.
            var again = SaveInDesigner(new ChestCardDesign { DesignId = 7, Title = "VIP", FrontStyle = saved });
            Assert.Equal(JsonConvert.SerializeObject(saved.Layers), JsonConvert.SerializeObject(again.Layers));

            // Printed for an attendee: the name in red in the name box, the QR code in its box.
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = 901, Title = "Event" });
            var join = new CLEventUserJoin { EventId = 901, RealName = "张三", SignInCode = "1234567" };
            using (var bmp = new Bitmap(340, 454))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    saved.PrintCanvasToGraphics(g, false, join);
                }
                Assert.True(Count(bmp, new Rectangle(38, 38, 264, 56), c => c.R > 200 && c.G < 80 && c.B < 80) > 30);
                // The QR code carries the attendee's sign-in code inside the layer's extend URL.
                var qrText = new ZXing.BarcodeReader().Decode(bmp.Clone(new Rectangle(85, 142, 170, 170), bmp.PixelFormat));
                Assert.Equal("http://127.0.0.1/s?c=1234567", qrText?.Text);
                Assert.Equal(0, Count(bmp, new Rectangle(0, 330, 340, 124), c => c.GetBrightness() < 0.9f));
            }
        }

        [Fact]
        public void FieldButtonAddsThatFieldToTheBadge()
        {
            var realName = new CLEventUserJoinField { FieldName = "RealName", DisplayName = "姓名" };
            var e = new CLEvent { EventId = 902, Title = "Event", Fields = new List<CLEventUserJoinField> { realName } };
            ApplicationFramework.ChangeCurrentEvent(e);
            DesignerEventArgs saved = null;
            using (var form = new Form { Size = new Size(1280, 800) })
            {
                var designer = new UcDesigner(new ChestCardDesign { Title = "New" }, e) { Dock = DockStyle.Fill };
                designer.Saving += (s, args) => { saved = args; args.Handled = true; };
                form.Controls.Add(designer);
                form.Show();
                Application.DoEvents();
                var fieldButton = designer.Controls.Find("tabPageField", true).Single().Controls.OfType<Button>().Single(b => b.Tag == realName);
                Click(fieldButton);
                Click(designer.Controls.Find("btnSave", true).Single());
            }
            var layer = Assert.Single(saved.FrontStyle.Layers);
            Assert.Equal("RealName", layer.Name);
            Assert.Equal("姓名", layer.Text);
            Assert.Equal(Color.Black.ToArgb(), layer.ForeColorArgb);
            Assert.Equal(902, saved.FrontStyle.EventId);
            Assert.True(layer.Width > 0 && layer.Height > 0);
        }

        // The toolbar buttons take no focus (CanSelect is false), so PerformClick would do nothing: click as the mouse does.
        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        private static int Count(Bitmap bmp, Rectangle rect, Func<Color, bool> match)
        {
            int n = 0;
            for (int x = rect.Left; x < rect.Right; x++)
                for (int y = rect.Top; y < rect.Bottom; y++)
                    if (match(bmp.GetPixel(x, y))) n++;
            return n;
        }
    }
}
