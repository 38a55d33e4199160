/*
 * Keyed store of Variant values by string name, with no extra behavior.
 */
namespace Core
{
    public class VariantManager : GenericContainer<string, Variant>
    {

    }
}
