/*
 * Builds the default standby screen, tagged DefaultScreenStandby, from three centred text parts
 * and one image part. Each text part spans the full screen width from x 0, so Textalign center
 * places each line in the middle of the screen whatever DefaultConstants.DefaultScreenSize holds.
 * The image starts from the PartDivImage factory, and its path, name, size and position are then
 * overwritten. DefaultScreens.StandbyScreen keeps the one instance.
 */
using System.Collections.Generic;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates
{
    internal class DefaultStandbyScreen
    {
        public static SignIn.Entity.SelfServiceMachine.ScreenView CreateNew()
        {

            var sv = new Entity.SelfServiceMachine.ScreenView
            {
                Template = Entity.SelfServiceMachine.TemplateType.DefaultScreenStandby,
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = DefaultConstants.DefaultScreenSize.Height,
                BackgroundImage = "../../htmls/images/ico002.png",
                ItemList = new List<Entity.SelfServiceMachine.ScreenViewPart>(),

            };

            // Chinese welcome line: Text and EditDisplayName are whatever SR.GetResource returns
            // for the literal key. The box spans y 380 to 515 (380 + 135), with a 102px font.
            var txtZh = new SignIn.Entity.SelfServiceMachine.ScreenViewPart()
            {
                Text = SR.GetResource("欢迎使用Nova签到机"),
                EditDisplayName = SR.GetResource("欢迎使用Nova签到机"),
                ItemName = "welcomeNova",
                ItemType = "FieldCustome",
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = 135,
                LocationX =0,
                LocationY = 380,
                FontName = "微软雅黑",
                FontColor = "white",
                FontSize = "102px",
                FontStyle = 0,
                Textalign = "center",
                Verticalalign = "middle",
            };
            sv.ItemList.Add(txtZh);

            // The English line is a literal with no resource lookup. It shares its ItemName with
            // the line above, so ItemName does not tell these two parts apart.
            var txtEn = new SignIn.Entity.SelfServiceMachine.ScreenViewPart()
            {
                Text = "Welcome To Nova Kiosk",
                EditDisplayName = "Welcome To Nova Kiosk",
                ItemName = "welcomeNova",
                ItemType = "FieldCustome",
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = 50,
                LocationX = 0,
                LocationY = 510,
                FontName = "微软雅黑",
                FontColor = "#9ce4ff",
                FontSize = "46px",
                FontStyle =0,
                Textalign = "center",
                Verticalalign = "middle",
            };
            sv.ItemList.Add(txtEn);

            // Bottom caption at y 930, 50 px tall, in a smaller 30px font and the same colour as
            // the English line.
            var AiP = new SignIn.Entity.SelfServiceMachine.ScreenViewPart()
            {
                Text = "Ai+ inside",
                EditDisplayName = "Ai+ inside",
                ItemName = "ai",
                ItemType = "FieldCustome",
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = 50,
                LocationX = 0,
                LocationY = 930,
                FontName = "微软雅黑",
                FontColor = "#9ce4ff",
                FontSize = "30px",
                FontStyle = 0,
                Textalign = "center",
                Verticalalign = "middle",
            };
            sv.ItemList.Add(AiP);


            // The factory supplies the base part. Path, ItemName and a 113 by 32 box at (903,
            // 1000) are then set here, so the image spans y 1000 to 1032, and any other factory
            // values still apply.
            var img = Parts.PartDivImage.CreateNew();
            img.ImagePath = "../../htmls/images/ico001.png";
            img.ItemName = "logoNova";
            img.Width = 113;
            img.Height = 32;
            img.LocationX = 903;
            img.LocationY = 1000;
            sv.ItemList.Add(img);


                        return sv;
        }
    }
}
