/*
 * Pairs the joins a key value came from with the joins it matched. Both lists start empty and can
 * only be filled, not replaced.
 */
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Presenters.Import
{
    public class JoinsRelation
    {
        public JoinsRelation()
        {
            SourceJoins = new List<CLEventUserJoin>();
            MatchedJoins = new List<CLEventUserJoin>();
        }
        public List<CLEventUserJoin> SourceJoins { get; private set; }
        public List<CLEventUserJoin> MatchedJoins { get; private set; }
    }
}
