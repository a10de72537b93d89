// A plain stand-in of the remote deduction service: its rows, kept in memory.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace ThirdPartyApi
{
    /// <summary>
    /// Named collections of rows, each row a JSON object as it was posted plus an Id.
    /// </summary>
    public class RowStore
    {
        private readonly Dictionary<string, List<JsonObject>> collections = new Dictionary<string, List<JsonObject>>();
        private int lastId;

        public List<JsonObject> Rows(string collection)
        {
            lock (collections)
            {
                return Collection(collection).ToList();
            }
        }

        public JsonObject Find(string collection, int id)
        {
            lock (collections)
            {
                return Collection(collection).FirstOrDefault(row => (int)row["Id"] == id);
            }
        }

        /// <summary>
        /// Keeps row under a new Id and returns that Id.
        /// </summary>
        public int Add(string collection, JsonObject row)
        {
            lock (collections)
            {
                row["Id"] = ++lastId;
                Collection(collection).Add(row);
                return lastId;
            }
        }

        /// <summary>
        /// Sets the posted values on the row with the posted Id; false when no row has it.
        /// </summary>
        public bool Update(string collection, JsonObject values)
        {
            lock (collections)
            {
                JsonObject row = Find(collection, (int)values["Id"]);
                if (row == null)
                {
                    return false;
                }
                foreach (KeyValuePair<string, JsonNode> value in values)
                {
                    row[value.Key] = value.Value?.DeepClone();
                }
                return true;
            }
        }

        /// <summary>
        /// Removes the row with the given Id; false when no row has it.
        /// </summary>
        public bool Remove(string collection, int id)
        {
            lock (collections)
            {
                return Collection(collection).RemoveAll(row => (int)row["Id"] == id) > 0;
            }
        }

        private List<JsonObject> Collection(string name)
        {
            if (!collections.TryGetValue(name, out List<JsonObject> rows))
            {
                rows = new List<JsonObject>();
                collections[name] = rows;
            }
            return rows;
        }
    }
}
