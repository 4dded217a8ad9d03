/*
 * Describes a locked feature and the level that unlocks it, deriving the feature's enum type from
 * the message id.
 */
using System;
using Assets.Code.Enums;
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class LockFeatureContentModel
    {
        public LockFeatureType Type { get; private set; }

        public int UnlockLevel { get; private set; }
        public string Hint { get; private set; }
        public string Id { get; private set; }

        public LockFeatureContentModel(LockFeatureMsg msg)
        {
            Type = GetType(msg.id);
            UnlockLevel = msg.unlockLevel.level;
            Hint = msg.hint;
            Id = msg.id;
        }

        private static LockFeatureType GetType(string id)
        {
            // The id is upper-cased invariantly before parsing, so "abc" maps to the member ABC;
            // an id with no matching member throws ArgumentException.
            return (LockFeatureType)Enum.Parse(typeof(LockFeatureType), id.ToUpperInvariant());
        }
    }
}
