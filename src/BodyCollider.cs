using UnityEngine;

/// <summary>
/// Sits on an actor's BODYCOLLIDER child. What touches the body goes to the owner through the
/// callback given at Init.
/// </summary>
public class BodyCollider : GmCollider
{
}
