/*
 * Gives UcDesigner a fixed, read-only list of six CLEventUserJoinField values, kept in the region
 * for system fields.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SignIn.ChestCardDesigner.Layers;
using SignIn.ChestCardDesigner.Properties;
using SignIn.Common;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SystemFonts = System.Drawing.SystemFonts;
using Keys = System.Windows.Forms.Keys;

namespace SignIn.ChestCardDesigner
{
	public partial class UcDesigner : UserControl
	{
		#region 系统字段

		/// <summary>
		/// Static and read-only, so every UcDesigner instance shares this one array and the
		/// reference cannot be replaced. Any code that walks it sees the entries in the order
		/// written here.
		/// </summary>
		private static readonly CLEventUserJoinField[] SystemFields = new[]
		                                                              {
			                                                              CLEventUserJoinField.EventTitleField,
			                                                              CLEventUserJoinField.CustomTextField,
			                                                              CLEventUserJoinField.CodeImageField,
			                                                              CLEventUserJoinField.CardImageField,
			                                                              CLEventUserJoinField.BarCodeImageField,
																			CLEventUserJoinField.CustomImageField
		                                                              };

		#endregion
	}
}
