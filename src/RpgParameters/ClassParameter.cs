/*
 * An empty class that holds no state and has only a parameterless constructor.
 */
namespace RpgParameters
{
    public class ClassParameter
    {
        public ClassParameter() { }
    }
}
