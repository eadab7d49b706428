/*
 * Parses a JSON float into a property of J1, then round-trips a JsonTest object through LitJson
 * serialization and parsing.
 */
using LitJson;

public class TestJson
{
    void Test()
    {
        string jsonStr = "{\"pos\":1.22234}";
        JsonMapper.ToObject<J1>(jsonStr);

        JsonTest jsonTest = new JsonTest() { id = 10, name = "hehe" };
        string json = JsonMapper.ToJson(jsonTest);
        LitJson.JsonMapper.ToObject<JsonTest>(json);
    }
    

    public class JsonTest
    {
        public int id;
        public string name;
    }

    internal class J1
    {
        public float pos { get; set; }
    }
}
