// Stand-in for Unity's PlayerPrefsException, which a write that the device's storage refuses would throw.
using System;

namespace UnityEngine
{
    public class PlayerPrefsException : Exception
    {
    }
}
