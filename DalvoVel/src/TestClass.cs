/*
 * Holds a public integer field and a method that returns its argument unchanged.
 */
namespace DalvoVel
{
    public class TestClass
    {
        public int temp1;

        public string TestMethod(string strin)
        {
            return strin;
        }
    }
}
