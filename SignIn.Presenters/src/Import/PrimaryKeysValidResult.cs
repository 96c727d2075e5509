/*
 * Result of checking one primary key value: the value, a new Guid identity and an empty relation
 * created with it.
 */
using System;

namespace SignIn.Presenters.Import
{
    public class PrimaryKeysValidResult
    {
        public PrimaryKeysValidResult()
        {
            Relation = new JoinsRelation();
            Id = Guid.NewGuid();
        }

        public Guid Id { get; private set; }
        public string PrimaryKeyValue { get; set; }
        
        public JoinsRelation Relation { get; private set; }

    }
}
