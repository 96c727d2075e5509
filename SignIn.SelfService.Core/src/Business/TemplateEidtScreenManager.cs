/*
 * Supports a template screen editor. It supplies the fields, function parts and tool parts that
 * may be offered for the screen being edited, and builds HTML snippets for newly added parts. It
 * also normalizes an edited screen view before it is kept. Nearly every choice keys off the
 * Template of the injected ScreenView, whose ItemList marks the parts already placed. Part HTML
 * comes from HtmlElementFactory, and an empty string stands for no part or no renderer. Images are
 * either copied in under a fresh GUID name or generated once as default code images and reused
 * afterwards.
 */
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Entites;
using SignIn.SelfService.Core.Templates;
using SignIn.SelfService.Core.Templates.HtmlElements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SignIn.Framework;
using SignIn.SelfService.Core.Templates.DefaultTemplates;
using Parts = SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using System.Web;

namespace SignIn.SelfService.Core.Business {
    /// <summary>
    /// Holds no mutable state of its own; every public call reads the three injected objects, so
    /// one instance serves exactly one event and one screen view.
    /// </summary>
    public class TemplateEidtScreenManager {        
        /// <summary>
        /// The screen being edited: its Template selects field lists, part filters and default
        /// sizes, and its ItemList decides which offered parts start with IsNeed set.
        /// </summary>
        private readonly ScreenView _screenView;
        private readonly TemplateFilePathManager _templateFilePathManager;        
        private readonly CLEvent _currentEvent;
        /// <summary>
        /// All three dependencies are stored without null checks, so a null argument only fails
        /// later, at the first member that dereferences it.
        /// </summary>
        public TemplateEidtScreenManager(CLEvent currentEvent,ScreenView screenView, TemplateFilePathManager templateFilePathManager) {
            _currentEvent = currentEvent;
            _templateFilePathManager = templateFilePathManager;
            _screenView = screenView;            
        }

        public string UpLoadImage() {
            // The callback runs on the path the user picked; whatever it returns is passed back to
            // callers, which treat null or empty as nothing chosen.
            var imagePath = DialogHelper.ChooseImageFile(
                localFileName =>
                {
                    var imageRootPath = _templateFilePathManager.GetEditTemplateImageDirPath();
                    // Creating the directory on demand lets the first upload into a fresh
                    // edit-template folder succeed.
                    if (!Directory.Exists(imageRootPath))
                    {
                        Directory.CreateDirectory(imageRootPath);
                    }
                    // A GUID in "N" format (32 hex digits, no hyphens) plus the original extension
                    // gives each copy a unique name, so uploading two files both named logo.png
                    // never collides.
                    var newFile = Guid.NewGuid().ToString("N") + Path.GetExtension(localFileName);
                    var uploadPath = Path.Combine(imageRootPath, newFile);
                    // Overwrite is allowed, but with a new GUID name per call an existing file is
                    // not expected to be hit.
                    File.Copy(localFileName, uploadPath, true);
                    // The relative path, not the absolute one, is what the generated HTML stores.
                    return TemplateFilePathManager.GetRelativePath(uploadPath); 
                });
            return imagePath;
        }

        /// <summary>
        /// Returns true when the editor HTML differs from the copy held in App.MemoryJsonScreen,
        /// ignoring case; newHtml must not be null or Equals throws.
        /// </summary>
        public bool TemplateSreenIsEdit(string newHtml) {
            if (newHtml.Equals(App.MemoryJsonScreen, StringComparison.InvariantCultureIgnoreCase)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string when the chosen element may be used, otherwise a localized
        /// warning; only "TabID" is checked, and any other type always passes.
        /// </summary>
        public string ValidateCheckFun(string funElementType) {
            var returnMessage = string.Empty;
            switch (funElementType)
            {
                case "TabID":
                    // An ID-card tab needs the event to have a field named "IdCardNo"; without it
                    // the tab would have nothing to read into.
                    if (!_currentEvent.Fields.Any(t => { return t.FieldName == "IdCardNo"; })) {
                        returnMessage = SR.GetResource("您还未设置身份证字段，暂无法使用");
                    }
                    break;
                default:
                    break;
            }
            return returnMessage;
        }

        /// <summary>
        /// The print confirm and sign-in success screens list the event's own fields, and every
        /// other template gets the fixed EventSpecFields list.
        /// </summary>
        public IList<FieldElementItem> GetFields() {
            IList<FieldElementItem> fields = new List<FieldElementItem>(); 
            switch (_screenView.Template) { 
                case TemplateType.PrintConfirmScreen:
                    fields = GetPrintConfirmFields();
                    break;               
                case TemplateType.SignInSuccessScreen:
                    fields = GetSignInSuccessFields();
                    break;               
                default:
                    fields = TemplateElements.EventSpecFields;
                    break;
            }
            return fields;
        }
        
        private IList<FieldElementItem> GetPrintConfirmFields() {
            var result = new List<FieldElementItem>();
            // With showCateFields set, the event's current fields are mapped one-to-one into
            // FieldSystem items; a field shown as "Name" becomes EditDisplayName "{Name}".
            var fields = _currentEvent.GetCurrentFields(showCateFields: true).Select(
               f =>
               {
                   return new FieldElementItem()
                   {
                       ItemType = "FieldSystem",
                       DisplayName = f.DisplayName,
                       EditDisplayName = "{" + f.DisplayName + "}",
                       FieldName = f.FieldName
                   };
               }).ToList();

            result.AddRange(fields);
            return result;
        }

        private IList<FieldElementItem> GetSignInSuccessFields() {
            // Produces the same mapping as GetPrintConfirmFields, returned directly instead of
            // being copied into a second list.
            var fields = _currentEvent.GetCurrentFields(showCateFields: true).Select(
               f =>
               {
                   return new FieldElementItem()
                   {
                       ItemType = "FieldSystem",
                       DisplayName = f.DisplayName,
                       EditDisplayName = "{" + f.DisplayName + "}",
                       FieldName = f.FieldName
                   };
               }).ToList();
            return fields;
        }
                
        /// <summary>
        /// Copies every function part with IsNeed false, then filters it by template; templates
        /// other than the two function screens get null rather than an empty list.
        /// </summary>
        public IList<PartElementItem> GetFunPartItems() {
            var result = TemplateElements.FunPartItems.Select(
                f =>
                {
                    return new PartElementItem()
                    {
                        ItemType = f.ItemType,
                        ItemName = f.ItemName,
                        IsNeed = false,
                        DisplayName = f.DisplayName
                    };
                }).ToList();

            switch (_screenView.Template)
            {
                case TemplateType.PrintFunctionScreen:
                    // The print function screen drops the "TabFRID" item, while the sign-in
                    // function screen keeps the full list.
                    result = result.Where(t => { return t.ItemType != "TabFRID";  } ).ToList();           
                    break;  
                case TemplateType.SignInFunctionScreen:
                    break;                    
                default:
                    result = null;
                    break;
            }
            // Runs after filtering so that only the parts actually offered can be marked; a null
            // result passes through unchanged.
            SetPartNeed(result);
            return result;            
        }

        /// <summary>
        /// Fresh copies keep the IsNeed flags set below off the shared
        /// TemplateElements.ToolPartItems entries.
        /// </summary>
        public IList<PartElementItem> GetToolPartItems() {
            var result = TemplateElements.ToolPartItems.Select(
                t =>
                {
                    return new PartElementItem()
                    {
                        ItemType = t.ItemType,
                        ItemName = t.ItemName,
                        IsNeed = false,
                        DisplayName = t.DisplayName
                    };
                }).ToList();

            // Each template has its own whitelist of allowed ItemNames in HtmlElementTypes; an
            // unlisted template yields null.
            switch (_screenView.Template)
            {
                case TemplateType.WelcomeScreen:
                    result = result.Where(t => { return HtmlElementTypes.WelocomeScreenToolParts.Contains(t.ItemName); }).ToList();
                    break;
                case TemplateType.RegisterScreen:
                    result = result.Where(t => { return HtmlElementTypes.RegisterScreenToolParts.Contains(t.ItemName); }).ToList();
                    break;
                case TemplateType.StandbyScreen:
                    result = result.Where(t => { return HtmlElementTypes.StandbyScreenToolParts.Contains(t.ItemName); }).ToList();
                    break;
                case TemplateType.PrintMainScreen:
                    result = result.Where(t => { return HtmlElementTypes.PrintMainScreenToolParts.Contains(t.ItemName); }).ToList();
                    break;
                case TemplateType.PrintFunctionScreen:
                    result = result.Where(t => { return HtmlElementTypes.PrintFunctionScreenToolParts.Contains(t.ItemName); }).ToList();
                    break;
                case TemplateType.SignInMainScreen:
                    result = result.Where(t => { return HtmlElementTypes.SignInMainScreenToolParts.Contains(t.ItemName); }).ToList();
                    break;
                case TemplateType.SignInFunctionScreen:
                    result = result.Where(t => { return HtmlElementTypes.SingInFunctionScreenToolParts.Contains(t.ItemName); }).ToList();
                    break;                                            
                default:
                    result = null;
                    break;
            }
            SetPartNeed(result);
            return result;
        }

        /// <summary>
        /// Sets IsNeed true on each offered item whose ItemName matches a part already on the
        /// screen; with a null list or an empty screen nothing changes, so every item stays false.
        /// </summary>
        private void SetPartNeed(List<PartElementItem> items,bool isItemIdentity=false) {
            if (items != null) {
                if (_screenView.ItemList != null && _screenView.ItemList.Count > 0) {
                    var selItemNames= _screenView.ItemList.Select(t => t.ItemName);
                    var selItems = items.Where(t => { return selItemNames.Contains(t.ItemName); }).ToList();
                    selItems.ForEach(t=> {
                        t.IsNeed = true;
                    });
                }
            }
        }
        
        /// <summary>
        /// Builds one field label; on the print confirm and sign-in success screens the label gets
        /// a fixed 250x30, 24px, left-aligned style at position (747, 420).
        /// </summary>
        public string BuildFieldHtml(string partType, string fieldName, string eidtDisplayName) {
            var part = Parts.FieldSystem.CreateNew();
            part.FieldName = fieldName;
            part.EditDisplayName = eidtDisplayName;
            part.ItemType = "FieldSystem";
            if (_screenView.Template == TemplateType.PrintConfirmScreen || _screenView.Template == TemplateType.SignInSuccessScreen) {
                part.FontColor = "#426274";
                part.Width = 250;
                part.Height = 30;
                part.Textalign = "left";
                part.Verticalalign = "middle";
                part.FontSize = "24px";
                part.ZIndex = 1500;
                part.LocationX = 747;
                part.LocationY = 420;
            }
            var item = HtmlElementFactory.GetHtmlItemElement(part);
            if (item != null) {
                var html = item.GetHtml();
                // The rendered HTML carries a placeholder comment named after the field; for field
                // "Name" with edit name "{Name}", "<!--Name-->" is replaced with "{Name}" so the
                // editor shows the label text.
                string fieldLabelNameTemplateText = string.Format("<!--{0}-->", part.FieldName);
                return html.Replace(fieldLabelNameTemplateText, part.EditDisplayName);
            }
            return string.Empty;
        }

        /// <summary>
        /// Opens the image picker first; if the user picks nothing, no part is created and an empty
        /// string is returned.
        /// </summary>
        public string BuildPartImageHtml() {
            var ImageFilePath= UpLoadImage();
            if (!string.IsNullOrEmpty(ImageFilePath)) { 
                var part = Parts.PartDivImage.CreateNew();
                part.ImagePath = ImageFilePath;
                var item = HtmlElementFactory.GetHtmlItemElement(part);
                if (item != null) {
                    return item.GetHtml();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 构建签到
        /// </summary>
        public string BuildTabPartHtml(string[] selElementTypes) {
            // A throwaway ScreenView carries just the template and the chosen tabs, so the factory
            // can build the tab strip without touching the real screen view.
            ScreenView screenItems = new ScreenView();
            var itemParts = new List<ScreenViewPart>();
            if (selElementTypes != null)
            {
                // Tabs are added in this fixed order whatever order selElementTypes lists them in,
                // and duplicates in the input still add each tab once.
                if (selElementTypes.Contains("TabEWM")) { itemParts.Add(Parts.TabScanCode.CreateNew()); }
                if (selElementTypes.Contains("TabInputCode")) { itemParts.Add(Parts.TabInputCode.CreateNew()); }
                if (selElementTypes.Contains("TabID")) { itemParts.Add(Parts.TabIdCardNo.CreateNew()); }
                if (selElementTypes.Contains("TabWeChat")) { itemParts.Add(Parts.TabWeChat.CreateNew()); }
                if (selElementTypes.Contains("TabFRID")) { itemParts.Add(Parts.PartRfid.CreateNew()); }
            }
            // Only the two function screens and the register screen have a tab strip; for any
            // other template the selection is ignored and an empty string returned.
            if (_screenView.Template == TemplateType.PrintFunctionScreen || _screenView.Template == TemplateType.SignInFunctionScreen || _screenView.Template == TemplateType.RegisterScreen)
            {
                screenItems.Template = _screenView.Template;
                screenItems.ItemList = itemParts;
                var item = HtmlElementFactory.GetTabHtmlViewElement(screenItems);
                if (item != null)
                {
                    return item.BuildTabHtml(screenItems.ItemList);
                }
            }
            return string.Empty;
        }
        
        /// <summary>
        /// 属性菜单
        /// </summary>
        public string BuildPartHtml(string elementType) {            
            ScreenViewPart it = null;
            // Maps the element type chosen in the editor to a default part; an unknown type leaves
            // it null and yields an empty string.
            switch (elementType)
            {
                case "GadgetCountdown":
                    it = Parts.PartTimer.CreateNew();
                    break;
                case "GadgetPaper":
                    it = Parts.PartPagerNum.CreateNew();
                    break;
                case "GadgetWeather":
                    it = Parts.PartWeather.CreateNew();
                    break;
                case "GadgetTime":
                    it = Parts.PartDateTime.CreateNew();
                    break;
                case "GadgetWlan":
                    it = Parts.PartNetworkState.CreateNew();
                    break;
                case "GadgetSignNum":
                    it = Parts.PartSignNum.CreateNew();
                    break;
                case "FieldCustome":                   
                    it= CreateFieldCustomePart();
                    break;
                default:
                    break;
            }
            if (it != null) {
                // Default parts may carry a position meant for another screen size, so they are
                // pulled back inside the current working screen before rendering.
                SetPartLocation(it);
                var item = HtmlElementFactory.GetHtmlItemElement(it);
                if (item != null)
                {
                    return item.GetHtml();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 换机导致控件超出边界，设置部件到新的边界值
        /// </summary>
        private void SetPartLocation(ScreenViewPart part) {
            // Each axis is checked on its own: a part ending past the right edge gets X reset to
            // 747, and one ending past the bottom gets Y reset to 420; the fallback point itself
            // is not checked against the screen.
            var screenBounds = App.WorkingScreen.Bounds;
            if (part.LocationX + part.Width > screenBounds.Width) {
                part.LocationX = 747;
            }
            if (part.LocationY + part.Height > screenBounds.Height) {
                part.LocationY = 420;
            }
        }

        private ScreenViewPart CreateFieldCustomePart() {
            var part = Parts.CustomeFieldText.CreateNew();
            // Gives custom text parts the same colour, size and position as field labels on the
            // confirm and success screens, but 150 wide and right-aligned, so a caption can sit to
            // the left of a value.
            if (_screenView.Template == TemplateType.PrintConfirmScreen || _screenView.Template == TemplateType.SignInSuccessScreen) {                
                part.Width = 150;
                part.Height = 30;
                part.FontSize = "24px";
                part.FontColor = "#426274";
                part.Textalign = "right";
                part.Verticalalign = "middle";
                part.LocationX = 747;
                part.LocationY = 420;
            }                     
            return part;
        }

        /// <summary>
        /// Reuses the default QR image when the file already exists; it is generated only once, so
        /// later changes to the part's default width do not resize it.
        /// </summary>
        public string BuidPartCodeImageHtml() {
            var part = Parts.PartDivImage.CreateNew();
            var imageFilePath = _templateFilePathManager.GetDefaultCodeImageUrl();
            if (!File.Exists(imageFilePath)) {              
                // The QR side is the part width minus 5, so a part 200 wide would give a 195-pixel
                // code; a null image is simply not saved.
                var codeImage = BarcodeHelper.CreateQRCode(DefaultValueConstants.DefaultSignInCode, (int)part.Width-5, true);
                if (codeImage != null)
                {
                    codeImage.Save(imageFilePath);
                }                              
            }
            part.ImagePath = TemplateFilePathManager.GetRelativePath(imageFilePath);
            // Tagging the image with the code-image field name marks this image as a per-attendee
            // value rather than a fixed picture.
            part.FieldName = CLEventUserJoinField.CodeImageField.FieldName;
            var item = HtmlElementFactory.GetHtmlItemElement(part);
            if (item != null)
            {
                return item.GetHtml();
            }
            return string.Empty;
        }

        public string BuidPartBarCodeImageHtml() {
            var part = Parts.PartDivImage.CreateNew();
            var imageFilePath = _templateFilePathManager.GetDefaultBarCodeImageUrl();
            if (!File.Exists(imageFilePath)) {
                // The width argument is a quarter of the part width minus 5, so a 200-wide part
                // passes 45, and the full part height is passed as the height.
                var barCodeImage = BarcodeHelper.Create39Code(DefaultValueConstants.DefaultSignInCode,
                    (int)part.Width / 4 - 5, (int)part.Height);
                // If creation returns null nothing is written, and the relative path below still
                // points at a file that may not exist.
                barCodeImage?.Save(imageFilePath);                
            }
            part.ImagePath = TemplateFilePathManager.GetRelativePath(imageFilePath);
            part.FieldName = CLEventUserJoinField.BarCodeImageField.FieldName;
            var item = HtmlElementFactory.GetHtmlItemElement(part);
            if (item != null) {
                return item.GetHtml();
            }
            return string.Empty;
        }

        public string BuidPartUserJoinImageHtml() {
            var part = Parts.PartDivImage.CreateNew();
            part.ImagePath = TemplateFilePathManager.GetDefaultUserJoinImageUrl();
            // When the "EventUserJoinImage" entry exists, its identity is copied onto the image
            // part and the size fixed at 110x110; otherwise a plain image part with the default
            // picture is rendered.
            var fieldPart = TemplateElements.PrintSpecFields.FirstOrDefault(t => t.FieldName == "EventUserJoinImage");
            if (fieldPart != null) {
                part.FieldName = fieldPart.FieldName;
                part.ItemType = fieldPart.ItemType;
                part.EditDisplayName = fieldPart.EditDisplayName;
                part.Width = 110;
                part.Height = 110;
            }
            var item = HtmlElementFactory.GetHtmlItemElement(part);
            if (item != null) {
                return item.GetHtml();
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps a CSS style and weight pair to a code: normal/700 gives 1, normal/400 gives 2,
        /// italic/400 gives 3, italic/700 gives 4, and any other pair, such as weight 600, gives 0.
        /// </summary>
        public int GetPartFontStyle(string fontStyle, int fontWeight) {
            var result = 0;
            if (fontStyle == "normal" && fontWeight == 700)
            {
                result = 1;
            }
            else if (fontStyle == "normal" && fontWeight == 400)
            {
                result = 2;
            }
            if (fontStyle == "italic" && fontWeight == 400)
            {
                result = 3;
            }
            else if (fontStyle == "italic" && fontWeight == 700)
            {
                result = 4;
            }
            return result;
        }

        private void InitScreenCustomePart(ScreenViewPart part) {
            // Only the literal is lowercased, so an ItemType "X" gives "X.html" with the
            // ItemType's own case kept.
            part.TemplatePath = part.ItemType + ".HTML".ToLower();
        }

        /// <summary>
        /// Turns a CSS url value from the editor back into a relative file path; null or empty
        /// passes through unchanged.
        /// </summary>
        private string GetImagePath(string imagePath){
            if (!string.IsNullOrEmpty(imagePath)) {
                imagePath = HttpUtility.UrlDecode(imagePath);
                return TemplateFilePathManager.GetRelativePath(imagePath.ToLower().Replace("url(\"file:///", "").Replace("url('file:///", "").TrimEnd(new char[] { '\"', '\'', ')' }    ).Replace("/", "\\"));                
            }
            return imagePath;
        }

        private void InitScreenDivImagePart(ScreenViewPart part) {
            part.ImagePath = GetImagePath(part.ImagePath);            
        }        

        private void InitScreenPart(ScreenViewPart part) {
            if (part == null) {
                return;
            }
            // Quotes that CSS puts around font family names are stripped, so 'My Font' is stored
            // as My Font.
            if (!string.IsNullOrEmpty(part.FontName)) {
                part.FontName = part.FontName.Replace("'","");
            }
            // Field parts and plain images are kept as sent, div images get their CSS url turned
            // back into a path, and every other type gets a TemplatePath derived from its
            // ItemType.
            switch (part.ItemType) {
                case "FieldSystem":
                case "FieldCustome":
                case "GadgetImage":
                    break;
                case "GadgetDivImage":
                    InitScreenDivImagePart(part);
                    break;
                default:
                    InitScreenCustomePart(part);
                    break;
            }            
        }
                
        /// <summary>
        /// Normalizes the view posted back by the editor in place and returns that same object; a
        /// null view throws.
        /// </summary>
        public ScreenView InitScreenView(ScreenView newView) {
            if (newView == null) {
                throw new ArgumentNullException("newView");
            }
            // Template and detail id are always taken from the screen being edited, so the posted
            // view cannot change which template it is saved against.
            newView.Template = _screenView.Template;
            newView.TemplateDetailId = _screenView.TemplateDetailId;
            // The background image arrives as a CSS url like any div image and goes through the
            // same path conversion.
            newView.BackgroundImage = GetImagePath(newView.BackgroundImage);
            if (newView.ItemList != null) {
                foreach (var it in newView.ItemList) {
                    InitScreenPart(it);
                }
            }
            return newView;
        }   
    }
}
