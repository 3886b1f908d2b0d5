/*
 * Declares a generic delegate that takes one T and returns nothing.
 */
using UnityEngine;

namespace Invar
{
    public delegate void Logger<T>(T o);

}
