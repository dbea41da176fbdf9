// The host's stand-in for GH_IO, Grasshopper's file library: not the real one. A chunk keeps the
// values and child chunks written to it, gives them back, and keeps the messages added to it.
using System.Collections.Generic;

namespace GH_IO.Serialization
{
    public enum GH_Message_Type
    {
        /// <summary>
        /// Only a warning kind exists in this stub, whereas GH_IO's message type also has other
        /// kinds, such as error.
        /// </summary>
        warning
    }

    public interface GH_IWriter
    {
        void SetInt32(string name, int value);
        void SetString(string name, string value);
        GH_IWriter CreateChunk(string name, int index);
    }

    public interface GH_IReader
    {
        bool TryGetInt32(string name, ref int value);
        int GetInt32(string name);
        string GetString(string name);
        GH_IReader FindChunk(string name, int index);
        void AddMessage(string text, GH_Message_Type type);
    }

    public class GH_Chunk : GH_IWriter, GH_IReader
    {
        private readonly Dictionary<string, object> m_items = new Dictionary<string, object>();
        public readonly List<string> Messages = new List<string>();

        public void SetInt32(string name, int value)
        {
            this.m_items[name] = value;
        }

        public void SetString(string name, string value)
        {
            this.m_items[name] = value;
        }

        public GH_IWriter CreateChunk(string name, int index)
        {
            GH_Chunk chunk = new GH_Chunk();
            this.m_items[ChunkKey(name, index)] = chunk;
            return chunk;
        }

        public bool TryGetInt32(string name, ref int value)
        {
            object item;
            if (!this.m_items.TryGetValue(name, out item) || !(item is int))
            {
                return false;
            }
            value = (int)item;
            return true;
        }

        public int GetInt32(string name)
        {
            return (int)this.m_items[name];
        }

        public string GetString(string name)
        {
            return (string)this.m_items[name];
        }

        public GH_IReader FindChunk(string name, int index)
        {
            object chunk;
            this.m_items.TryGetValue(ChunkKey(name, index), out chunk);
            return chunk as GH_Chunk;
        }

        private static string ChunkKey(string name, int index)
        {
            return name + "[" + index + "]";
        }

        public void AddMessage(string text, GH_Message_Type type)
        {
            this.Messages.Add(type + ": " + text);
        }
    }
}
