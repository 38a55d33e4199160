/*
 * Named float variables; a name that was never added reads back as the given default.
 */
namespace Core
{
    public class VariableManager : XMLGenericContainer<string, float>
    {

        public VariableManager(string path, float defaultValue)
            : base(path, defaultValue)
        {
        }
    }
}
