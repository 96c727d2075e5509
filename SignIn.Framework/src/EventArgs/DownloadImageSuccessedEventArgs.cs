/*
 * Generic event data naming the entity whose image was downloaded; the entity is required.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework.EventArgs
{
    public class DownloadImageSuccessedEventArgs<TEntity>:System.EventArgs where TEntity:EntityObjectBase,new()
    {
        public DownloadImageSuccessedEventArgs(TEntity entity)
        {
            if (entity == null)
                throw new System.ArgumentNullException("entity");

            this.Entity = entity;
        }

        public TEntity Entity { get; private set; }

        /// <summary>
        /// Unlike Entity, the remote file name can be set after construction and stays null until
        /// someone assigns it.
        /// </summary>
        public string RemoteFileName { get; set; }
    }
}
