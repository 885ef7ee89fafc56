/*
 * An asset that names one kind of beast by its display name.
 */
using UnityEngine;
namespace BeastBreaker.Data
{
    public class BeastIdentity : ScriptableObject
    {
        public string displayName;
    }
}
