/*
 * Holds the per-field unique-key validation results for one join and merges the joins those
 * results point to. Both getters walk every field result and skip entries whose result, relation
 * or join list is null or empty. They drop duplicates by uuid, keeping the first join seen for
 * each uuid. When there is nothing to merge, they return an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;

namespace SignIn.Presenters.Import
{
    public class JoinUniqueKeysValidResult
    {
        public JoinUniqueKeysValidResult(CLEventUserJoin join)
        {
            if (join == null) throw new ArgumentNullException("join");
            Join = join;
            FieldValidResults = new Dictionary<CLEventUserJoinField, UniqueKeysValidResult>();
        }
        public CLEventUserJoin Join { get; private set; }
        public Dictionary<CLEventUserJoinField, UniqueKeysValidResult> FieldValidResults { get; private set; }

        /// <summary>
        /// Merges source joins, then keeps only joins whose Tag is null. The Tag check runs after
        /// dropping duplicates, so a uuid is left out entirely when its first-seen join has a Tag,
        /// even if a later join with that uuid has none.
        /// </summary>
        public List<CLEventUserJoin> GetSourceJoins()
        {
            var r = new List<CLEventUserJoin>();
            
            if (FieldValidResults != null)
            {
                var joinToAdd = new Dictionary<string, CLEventUserJoin>();
                foreach (var result in  FieldValidResults)
                {
                    if (result.Value != null && result.Value.Relation != null
                        && result.Value.Relation.SourceJoins != null && result.Value.Relation.SourceJoins.Any())
                    {
                        foreach (var join in result.Value.Relation.SourceJoins)
                        {
                            if (!joinToAdd.ContainsKey(join.uuid)) joinToAdd.Add(join.uuid, join);
                        }
                    }
                }
                r.AddRange(joinToAdd.Values.Where(t => t.Tag == null));
            }


            return r;
        }

        /// <summary>
        /// Same merge as GetSourceJoins but over matched joins and without the Tag filter.
        /// </summary>
        public List<CLEventUserJoin> GetMatchedJoins()
        {
            var r = new List<CLEventUserJoin>();
            
            if (FieldValidResults != null)
            {
                var joinToAdd = new Dictionary<string, CLEventUserJoin>();
                foreach (var result in FieldValidResults)
                {
                    if (result.Value != null && result.Value.Relation != null
                        && result.Value.Relation.MatchedJoins != null && result.Value.Relation.MatchedJoins.Any())
                    {
                        foreach (var join in result.Value.Relation.MatchedJoins)
                        {
                            if (!joinToAdd.ContainsKey(join.uuid)) joinToAdd.Add(join.uuid, join);
                        }
                    }
                }
                r.AddRange(joinToAdd.Values);
            }

            return r;
        }
    }
}
