/*
 * Plain name/value pair with no behaviour or validation.
 */
namespace JSON.GTA.Logistics.SFHaiWai
{
    public class MyTypes
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
