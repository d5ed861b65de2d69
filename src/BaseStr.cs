/*
 * Holds two shared string constants as fixed text values.
 */
using UnityEngine;

public  class BaseStr 
{
    public const string Prototype = "prototype";
    public const string None = "None";
}
