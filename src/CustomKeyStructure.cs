/*
 * Declares an empty serializable class with no fields.
 */
using Galsaro;
using System;
using UnityEngine;

[Serializable]
public class CustomKeyStructure
{

}
