/*
 * Edits device messages and marks them as read for the current device. Validation accepts every
 * message. SetReaded calls the model's SetRead in a WorkExecuter job and reports the failure or
 * success to the view.
 */
using System;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// 新增或修改设备信息抽象完成器
    /// </summary>
    public class AddOrUpdateDeviceMessagePresenter : AbstractAddOrUpdatePresenter<DeviceMessage>
    {
        /// <summary>
        /// 初始化一个新增或修改设备信息抽象完成器的新实例
        /// </summary>
        /// <param name="view"></param>
        public AddOrUpdateDeviceMessagePresenter(IAddOrUpdateDeviceMessageView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IDeviceMessageModel>())
        {

        }

        /// <summary>
        /// 具体完成器有效性判断方法。
        /// </summary>
        /// <param name="errMessage">返回错误提示信息。</param>
        /// <returns>true表示当前实体对象有效，false表示无效。</returns>
        protected override bool IsVaild(out string errMessage)
        {
            // No rules apply, so every message is treated as valid with an empty error text.
            errMessage = "";
            return true;
        }

        /// <summary>
        /// 设置设备消息已读
        /// </summary>
        /// <param name="message"></param>
        public void SetReaded(DeviceMessage message)
        {
            // With no current device or a null message nothing runs, and the view gets neither
            // SaveFailed nor SaveSuccessed.
            if (ApplicationFramework.CurrentDevice != null && message != null)
            {
                IAddOrUpdateDeviceMessageView view = (IAddOrUpdateDeviceMessageView)this.CurrentView;
                bool failed = false;
                this.WorkExecuter.Process(() =>
                {
                    // The exception is caught inside Process, so Completed still runs after a
                    // failure. A flag keeps SaveSuccessed from following SaveFailed.
                    try
                    {
                        ((IDeviceMessageModel)this.CurrentModel).SetRead(ApplicationFramework.CurrentDevice.DeviceCode, message);
                    }
                    catch (Exception e)
                    {
                        failed = true;
                        // The view receives the exception message after a fixed prefix.
                        view.SaveFailed(SR.GetResource("设置已读失败，错误：") + e.Message);
                    }

                }).Completed(() =>
                {
                    //保存成功
                    if (!failed)
                    {
                        view.SaveSuccessed();
                    }
                }).Run();


            }
            
        }
    }
}
