/*
 * Pairs an attendee with a photo file and the exception, if any, raised while binding them.
 */
using System;
using System.IO;

namespace SignIn.Entity
{
    public class JoinPhotoFileBinding
    {
        public CLEventUserJoin Join
        {
            get;set;
        }
        public FileInfo File
        {
            get;set;
        }

        public Exception FailedException
        {
            get;
            set;
        }
    }
}
