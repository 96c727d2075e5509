/*
 * Drives the add-or-update screen for the invoice of one join record in the current event.
 * DoInitView takes the join id from the first argument, loads that invoice through the
 * join-invoice model inside a WorkExecuter, and hands the result to the view through its UI
 * invoker. When no invoice exists it builds a new manual one, so the view always receives an
 * entity unless loading throws. IsVaild later checks that view entity field by field and reports
 * only the first missing value.
 */
using SignIn.Entity;
using SignIn.Entity.Invoices;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Core.Interface;
using SignIn.ViewInterfaces;


namespace SignIn.Presenters
{
	public class AddOrUpdateJoinInvoicePresenter : AbstractAddOrUpdatePresenter<JoinInvoice>
	{
		public AddOrUpdateJoinInvoicePresenter(IAddOrUpdateJoinInvoiceView view)
			: base(view, BusinessInterfaceVisitor.GetInterface<IJoinInvoiceModel>())
		{ }

		protected override void DoInitView(params string[] args)
		{
			long joinId;
			// The first argument must parse to a positive long; for example "0", "-5", "abc" or no
			// arguments at all throw before any loading starts.
			if (args == null || args.Length<1
                || string.IsNullOrEmpty(args[0])
				|| !long.TryParse(args[0], out joinId)
				||joinId<=0)
			{
				throw new System.InvalidOperationException(SR.GetResource("无效的参会者Id"));
			}

			CLEvent evt = ApplicationFramework.CurrentEvent;
			var model = CurrentModel as IJoinInvoiceModel;
			IAddOrUpdateJoinInvoiceView view = CurrentView as IAddOrUpdateJoinInvoiceView;

			// Failures inside the work delegate are caught and passed to view.HandleException, so
			// they do not reach the caller of DoInitView.
			var workExecuter = WorkExecuter.Process(new System.Action(() =>
			{
				try
				{
					JoinInvoice invoice = model.GetJoinInvoice(evt.EventId, joinId);
					if (invoice == null)
					{
						invoice = new JoinInvoice
						{
							EventId = evt.EventId,
							JoinId = view.Join.JoinId,
							DataSource = DataSource.Manual
						};
                        // A new invoice defaults to Special when the event's invoice types include
                        // it, otherwise Normal.
                        if (evt.InvoiceTypes.Contains(InvoiceType.Special))
                        {
                            invoice.InvoiceType = InvoiceType.Special;
                        }
                        else
                        {
                            invoice.InvoiceType = InvoiceType.Normal;
                        }
					}
					// The entity is assigned through the view's UI invoker rather than directly
					// from the work delegate.
					view.UiInvoke.Invoke(() =>
					{
						view.CurrentEntity = invoice;
					});
				}
				catch (System.Exception ex)
				{
					view.HandleException(ex);
				}
			}));

			workExecuter.Run();
		}

		/// <summary>
		/// Checks run in a fixed order and return on the first empty field; errMessage stays empty
		/// only when every check passes.
		/// </summary>
		protected override bool IsVaild(out string errMessage)
		{
			errMessage = "";
			var invoice=(CurrentView as IAddOrUpdateJoinInvoiceView).CurrentEntity;
			if (string.IsNullOrEmpty(invoice.Title))
			{
				errMessage = SR.GetResource("发票抬头不能为空！");
				return false;
			}
			if (string.IsNullOrEmpty(invoice.TRCN))
			{
				errMessage = SR.GetResource("纳税人识别号不能为空！");
				return false;
			}
			if (string.IsNullOrEmpty(invoice.Content))
			{
				errMessage = SR.GetResource("发票内容不能为空！");
				return false;
			}
			// Special invoices additionally need the registered address, financial phone, bank and
			// account.
			if (invoice.InvoiceType == InvoiceType.Special)
			{
				if (string.IsNullOrEmpty(invoice.CRA))
				{
					errMessage = SR.GetResource("公司注册地址不能为空！");
					return false;
				}
				if (string.IsNullOrEmpty(invoice.CompanyFinancialPhone))
				{
					errMessage = SR.GetResource("公司财务电话不能为空！");
					return false;
				}
				if (string.IsNullOrEmpty(invoice.CompanyBank))
				{
					errMessage = SR.GetResource("公司开户行不能为空！");
					return false;
				}
				if (string.IsNullOrEmpty(invoice.BankAccount))
				{
					errMessage = SR.GetResource("银行账号不能为空！");
					return false;
				}
			}
			// Logistics delivery additionally needs the receiver, the phone and the address; other
			// payment modes skip these.
			if (invoice.PaymentMode == PaymentMode.Logistics)
			{
				if (string.IsNullOrEmpty(invoice.Receiver))
				{
					errMessage = SR.GetResource("发票快递收件人不能为空！");
					return false;
				}
				if (string.IsNullOrEmpty(invoice.Phone))
				{
					errMessage = SR.GetResource("发票快递收件人电话不能为空！");
					return false;
				}
				if (string.IsNullOrEmpty(invoice.ReceiverAddress))
				{
					errMessage = SR.GetResource("发票快递收件地址不能为空！");
					return false;
				}
			}
			return true;
		}
	}
}
