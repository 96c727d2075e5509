/*
 * Backs the local face engine's person store with event join records. A person's group id is the
 * event id, the sign-in code identifies the join, and the face feature is kept as a Base64 string
 * on the join. Reads build Person objects only from joins that carry a feature. Saving and
 * deleting both write through SaveJoinFaceFeatureBase64String, which stores the new feature under
 * a per-join lock and flags the join for upload. A delete stores an empty feature.
 */
using Velraren.SignIn.LocalFaceEngine;
using Velraren.SignIn.LocalFaceEngine.Models;
using System.Collections.Generic;
using System.Linq;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.FaceIdentify;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework.Resource;
using SignIn.Presenters.DataSynchronizer.Scopes;

namespace SignIn.Plugin.LocalFaceIdentifyService
{
    public class LocalPersonRepository : ILocalPersonRepository
    {
        /// <summary>
        /// Resolved once at construction and used for every lookup, while writes may go through a
        /// different model instance.
        /// </summary>
        private readonly IEventJoinModel _joinModel;

        public LocalPersonRepository()
        {
            _joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        /// <summary>
        /// The group id must parse as a positive event id, otherwise null is returned; when several
        /// joins share a sign-in code, the first one is used. A person id registered as
        /// FaceApiProxy.GetPersonId (eventId_signInCode) is read without its event prefix.
        /// </summary>
        private CLEventUserJoin GetJoinFromPerson(string groupId, string personId)
        {
            long eventId = 0;
            if (long.TryParse(groupId, out eventId) && eventId > 0)
            {
                var eventPrefix = FaceApiProxy.GetPersonId(eventId, "");
                // Example: if GetPersonId(12, "") returns "12_", then "12_A001" becomes "A001". A
                // bare "A001", as produced by GetAllPersons, is used unchanged.
                var signInCode = personId.StartsWith(eventPrefix) ? personId.Substring(eventPrefix.Length) : personId;
                return _joinModel.GetEventJoinBySignInCode(eventId, signInCode).FirstOrDefault();
            }
            return null;
        }

        public void DeletePerson(Person person)
        {
            DeletePerson(person.GroupId, person.PersonId);
        }

        public void DeletePerson(string groupId, string personId)
        {
            var join = GetJoinFromPerson(groupId, personId);
            // Unknown persons and joins without a stored feature are left untouched, which avoids
            // a needless write and upload.
            if (join != null && !string.IsNullOrWhiteSpace(join.FaceFeatureBase64String))
            {
                SaveJoinFaceFeatureBase64String(join, "");
            }
        }

        public List<Person> GetAllPersons()
        {
            // With no current event there is nothing to list, so an empty list is returned rather
            // than null.
            if (ApplicationFramework.CurrentEvent != null)
            {
                // PersonId here is the bare sign-in code, not a GetPersonId id. GetJoinFromPerson
                // accepts both forms.
                return _joinModel.GetEventAllJoins(ApplicationFramework.CurrentEvent.EventId).Where(t => !string.IsNullOrWhiteSpace(t.FaceFeatureBase64String)).Select(t => new Person
                {
                    PersonId = t.SignInCode,
                    GroupId = t.EventId.ToString(),
                    Name = t.RealName,
                    Tag = t.SignInCode,
                    FaceFeatureBase64String = t.FaceFeatureBase64String

                }).ToList();
            }
            return new List<Person>();
        }

        public Person GetPerson(string groupId, string personId)
        {
            var join = GetJoinFromPerson(groupId, personId);
            if (join != null && !string.IsNullOrWhiteSpace(join.FaceFeatureBase64String))
            {
                // GroupId and PersonId echo the caller's values, so a prefixed id comes back
                // prefixed.
                return new Person
                {
                    GroupId = groupId,
                    PersonId = personId,
                    Name = join.RealName,
                    FaceFeatureBase64String = join.FaceFeatureBase64String,
                    Tag = join.SignInCode
                };
            }
            return null;
        }

        public List<Person> GetPersons(string groupId)
        {
            long eventId = 0;
            // Non-numeric or non-positive group ids yield an empty list.
            if (long.TryParse(groupId, out eventId) && eventId > 0)
            {
                return _joinModel.GetEventAllJoins(eventId).Where(t => !string.IsNullOrWhiteSpace(t.FaceFeatureBase64String)).Select(t => new Person
                {
                    PersonId = t.SignInCode,
                    GroupId = t.EventId.ToString(),
                    Name = t.RealName,
                    Tag = t.SignInCode,
                    FaceFeatureBase64String = t.FaceFeatureBase64String

                }).ToList();
            }
            return new List<Person>();
        }

        private void SaveJoinFaceFeatureBase64String(CLEventUserJoin join, string faceFeature)
        {
            // The scope, keyed by the join's uuid, is held around both the change and the save of
            // this join.
            using (new SingleJoinLockScope(join.uuid, SR.GetResource("本地人脸库保存特征")))
            {
                // In auto mode a new EventJoinModel is created for the write. Otherwise the
                // interface is resolved again.
                var eventJoinModel = ApplicationFramework.CurrentParameter.IsAuto ? (IEventJoinModel)(new EventJoinModel()) : BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                join.FaceFeatureBase64String = faceFeature;
                // These flags let the change enter the modify log and mark the join for upload.
                join.NotRecordToModifyLog = false;
                ((SupportLocalEditObjectBase)join).NeedUpload = true;
                eventJoinModel.AddOrUpdate(join);
            }
        }

        public void SavePerson(Person person)
        {
            var join = GetJoinFromPerson(person.GroupId, person.PersonId);
            // A person with no matching join is skipped, and no join is created for it.
            if (join != null)
            {
                SaveJoinFaceFeatureBase64String(join,person.FaceFeatureBase64String);
            }
        }
    }
}
