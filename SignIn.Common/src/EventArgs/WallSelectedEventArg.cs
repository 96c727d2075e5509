/*
 * Event data for a selected wall. A null or empty id throws a plain Exception whose message is
 * that same null or empty value.
 */
using System;

namespace SignIn.Common.EventArgs
{
    public class WallSelectedEventArg : System.EventArgs
    {
        /// <param name="selectedWallId">用户选择的活动或会议的标识数据</param>
        public WallSelectedEventArg(string selectedWallId)
        {
            if (string.IsNullOrEmpty(selectedWallId))
            {
                throw new Exception(selectedWallId);
            }

            SelectedId = selectedWallId;
        }

        public string SelectedId { get; private set; }
    }
}
