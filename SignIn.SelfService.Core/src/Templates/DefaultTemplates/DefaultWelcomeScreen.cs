/*
 * Builds the default welcome screen, tagged DefaultScreenWelcome, as a vertical stack of centred
 * lines. The stack is a fixed greeting, the event title field and a fixed guest caption, followed
 * by the PartSignNum and footer parts. The three text parts share a 1600 px wide box at x 100, so
 * their centres line up at x 900.
 */
using System.Collections.Generic;
using System.Web;
using System.Drawing;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates
{
    internal class DefaultWelcomeScreen
    {
        public static SignIn.Entity.SelfServiceMachine.ScreenView CreateNew()
        {
           

            var sv = new Entity.SelfServiceMachine.ScreenView
            {
                Template = Entity.SelfServiceMachine.TemplateType.DefaultScreenWelcome,
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = DefaultConstants.DefaultScreenSize.Height,
                BackgroundImage = "../../htmls/images/ico002.png",
                ItemList = new List<Entity.SelfServiceMachine.ScreenViewPart>()
            };
            // The greeting box spans y 260 to 420. It is the only part built in this method with
            // FontStyle 1.
            var ptWelcome = new Entity.SelfServiceMachine.ScreenViewPart()
            {
                Text = "欢迎光临",
                EditDisplayName = "欢迎光临",
                ItemName = "welcome",
                ItemType = "FieldCustome",
                Width = 1600,
                Height = 160,
                LocationX = 100,
                LocationY = 260,
                FontColor = "white",
                FontName = "微软雅黑",
                FontSize = "120px",
                FontStyle = 1,
                Textalign = "center",
                Verticalalign = "middle",
            };

            sv.ItemList.Add(ptWelcome); 
  

            // The event title part is reused from FieldEventTitle, then changed to match the lines
            // above and below. Its 600 by 60 box at (40, 60) becomes 1600 by 100 at (100, 450),
            // its 44px font becomes 80px, and its left alignment becomes centred. Verticalalign,
            // which the factory leaves unset, is set to middle.
            var pt1 = Parts.FieldEventTitle.CreateNew();
            pt1.Width = 1600;
            pt1.Height = 100;
            pt1.LocationX = 100;
            pt1.LocationY = 450;
            pt1.FontSize = "80px";
            pt1.FontStyle = 0;
            pt1.Textalign = "center";
            pt1.Verticalalign = "middle";
            sv.ItemList.Add(pt1);

            // The guest caption spans y 565 to 665, 15 px below the title box, which ends at 550.
            var ptGuest = new Entity.SelfServiceMachine.ScreenViewPart()
            {
                Text = "参会嘉宾",
                EditDisplayName = "参会嘉宾",
                ItemName = "guest",
                ItemType = "FieldCustome",
                Width = 1600,
                Height = 100,
                LocationX = 100,
                LocationY = 565,
                FontColor = "white",
                FontName = "微软雅黑",
                FontSize = "80px",
                FontStyle = 0,
                Textalign = "center",
                Verticalalign = "middle",
            };
            sv.ItemList.Add(ptGuest);

            // PartSignNum is added with its factory values unchanged.
            var pt6 = Parts.PartSignNum.CreateNew();
            sv.ItemList.Add(pt6);
            
            var pt7 = Parts.PartFooter.CreateNew();
            // Only the footer's background is changed: ColorTranslator.ToHtml gives the HTML form
            // of Color.Transparent, which replaces the background the footer factory set.
            pt7.BackgroundColor = System.Drawing.ColorTranslator.ToHtml(Color.Transparent);
            sv.ItemList.Add(pt7); 
          
            return sv;
        }
    }
}
