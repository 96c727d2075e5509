/*
 * Carries the data of one finished card print run: the join whose card was printed, the design,
 * the print device and the PrintAction. All four are set once in the constructor, read-only
 * afterwards, and none is checked for null.
 */
using System;
using System.Drawing.Printing;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Printer;

namespace SignIn.Presenters.Print.CardDesign
{
    public class PrintJoinSuccessedEventArgs:EventArgs
    {
        public PrintJoinSuccessedEventArgs(CLEventUserJoin join, ChestCardDesign design,IPrintDevice printDevice,PrintAction action)
        {
            
            this.Join = join;
            this.Design = design;
            this.PrintDevice = printDevice;
            this.PrintAction = action;
        }
        public CLEventUserJoin Join { get; private set; }
        public ChestCardDesign Design { get; private set; }
        public IPrintDevice PrintDevice { get; private set; }
        public PrintAction PrintAction { get; private set; }
    }
}
