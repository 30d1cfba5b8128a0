/*
 * BaseBehaviour subclass with no members of its own.
 */
using UnityEngine;

public class InGameDebug : BaseBehaviour
{

}
