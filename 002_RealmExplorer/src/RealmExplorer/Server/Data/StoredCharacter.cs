using System;
using System.Collections.Generic;

namespace RealmExplorer.Server.Data
{
    /// <summary>
    /// One stored character of an account: the components of its entity and, one list per item,
    /// the item entities it owns. Id is the character's Identity.
    /// </summary>
    public class StoredCharacter
    {
        public StoredCharacter()
        {
            Components = new List<StoredComponent>();
            Items = new List<List<StoredComponent>>();
        }

        public Guid Id { get; set; }

        public List<StoredComponent> Components { get; set; }

        public List<List<StoredComponent>> Items { get; set; }
    }
}
