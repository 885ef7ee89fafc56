/*
 * A beast with its identity and level; displayName reads through to the identity, so a null
 * identity throws when it is read.
 */
namespace BeastBreaker.Data
{
    public class BeastData
    {
        public BeastIdentity identity;
        public int level;

        public BeastData(BeastIdentity identity, int level)
        {
            this.identity = identity;
            this.level = level;
        }

        public string displayName => identity.displayName;
    }
}
