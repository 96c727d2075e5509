using System;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Printer;

namespace SignIn.Presenters.Print.CardDesign
{
    /// <summary>
    /// 印刷を行う操作
    /// </summary>
    public interface IDesignPrinter
    {
        /// <summary>
        /// 印刷を行う
        /// </summary>
        void PrintToPrinter(CLEventUserJoin join);

        /// <summary>
        /// 印刷を行うデザインデータ
        /// </summary>
        ChestCardDesign Design { get; }

        /// <summary>
        /// 印刷を行うデバイス
        /// </summary>
        IPrintDevice PrintDevice { get; }

        /// <summary>
        /// プレビューを表示するかのフラグ
        /// </summary>
        bool ShowPreview { get; set; }

        /// <summary>
        /// 印刷が完了した時に発生するイベント
        /// </summary>
        event EventHandler<PrintJoinSuccessedEventArgs> PrintSuccessed;
    }
}
