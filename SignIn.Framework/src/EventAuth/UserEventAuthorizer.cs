/*
 * Decides whether a user may perform named actions. It starts from the user's own permission list.
 * ApplyEventAdminRoles switches to an event's permissions when that event has any. CanDoAction
 * then checks every comma-separated action name against whichever list is active, matching names
 * case-insensitively.
 */
using SignIn.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Framework.EventAuth
{
    public class UserEventAuthorizer
    {
        private readonly List<UserPermission> _eventPermissions = new List<UserPermission>();
        private readonly List<UserPermission> _userPermissions;
        /// <summary>
        /// True only when the last ApplyEventAdminRoles call found at least one event permission;
        /// it picks which list IsEnabledUserPermissions returns.
        /// </summary>
        private bool _hasEventAuth;

        public CLUser User { get; private set; }

        public UserEventAuthorizer(CLUser user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            User = user;
            // A user whose permission list is null gets an empty list, so _userPermissions is
            // never null.
            _userPermissions = user.UserPermissions ?? new List<UserPermission>();
        }

        private bool IsEnabledUserPermissions(out List<UserPermission> enabledUserPermissions)
        {
            enabledUserPermissions = new List<UserPermission>();
            // Only the user's own list decides whether checks apply. If the user has no
            // permissions, the method returns false and CanDoAction allows everything, even when
            // event permissions exist.
            if (_userPermissions != null && _userPermissions.Any())
            {
                enabledUserPermissions.AddRange(_hasEventAuth ? _eventPermissions : _userPermissions);
                return true;
            }
            return false;
        }

        public void ApplyEventAdminRoles(CLEvent e)
        {
            // Clearing first means that passing null, or an event without permissions, reverts
            // checks to the user's own list.
            _eventPermissions.Clear();

            if (e != null && e.UserPermissions != null && e.UserPermissions.Any())
            {
                _eventPermissions.AddRange(e.UserPermissions);
            }

            _hasEventAuth = _eventPermissions.Any();
        }

        public bool CanDoAction(IUserAction action)
        {
            if (action == null || string.IsNullOrEmpty(action.ActionName))
                return true;

            return CanDoAction(action.ActionName);
        }

        public bool CanDoAction(string actionName)
        {
            if (string.IsNullOrEmpty(actionName))
                return true;

            // Every name must be granted: for "Edit,Delete", a user holding only Edit gets false.
            // Empty entries are dropped, so "," alone yields true.
            string[] actionNames = actionName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (actionNames.Any())
            {
                foreach (string action in actionNames)
                {
                    List<UserPermission> actions;
                    if (!IsEnabledUserPermissions(out actions))
                        return true;

                    if (actions.FirstOrDefault(t => t.PermissionName.Equals(action, StringComparison.OrdinalIgnoreCase)) == null)
                        return false;
                }
            }
            return true;
        }
    }
}
