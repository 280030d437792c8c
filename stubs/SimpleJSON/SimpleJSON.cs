// Replacement for SimpleJSON, as far as the scripts use it: a node holding one plain value.
namespace SimpleJSON
{
    public class JSONNode
    {
        public string Value { get; protected set; } = "";
        public int AsInt => int.TryParse(Value, out var number) ? number : 0;
    }

    public class JSONData : JSONNode
    {
        public JSONData(string value) { Value = value; }
        public JSONData(int value) { Value = value.ToString(); }
    }
}
