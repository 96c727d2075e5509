/*
 * Contracts for external devices. IExternalDevice gives state and data events, the current state,
 * start and stop of monitoring, and a name and description. IDoorDevice adds two commands that
 * open the entry or exit door and return an int result.
 */
using System;

namespace ExternalDeviceManager.Core
{
    public interface IExternalDevice
    {
        event EventHandler<ExternalStateChangedEventArgs> StateChanged;

        event EventHandler<RecivedExternalDataEventArgs> DataRecived;

        ExternalDeviceState State { get; }

        void StartMonitor();
        void StopMonitor();

        string DeviceName { get; }

        string Descrption { get; }

    }

    public interface IDoorDevice : IExternalDevice
    {
        /// <summary>
        /// 打开开外进来的那个方向的门
        /// </summary>
        /// <returns>打开门的命令的结果成功或者失败</returns>
        int OpenInDoor(string uuid="");

        /// <summary>
        ///  打开离开那个方向的门
        /// </summary>
        /// <returns>打开门的命令的结果成功或者失败</returns>
        int OpenOutDoor(string uuid="");
    }

}
