namespace ExternalDeviceManager.Readers.AeRfidChannel
{
    using System;

    /// <summary>
    /// Signature the native reader library calls back with; instances passed to it must stay
    /// referenced.
    /// </summary>
    public delegate void RFID_EVENT_CALLBACK_NEW(UIntPtr inParam, UIntPtr wparam, UIntPtr lparam);

    public delegate void RFIDLIB_EVENT_CALLBACK(UIntPtr wparam, UIntPtr lparam);
}
