/*
 * Defines an empty class whose only member is a parameterless constructor.
 */
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    public class test
    {
        public test()
        {
        }
    }
}
