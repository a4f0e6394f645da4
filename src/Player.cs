using UnityEngine;

/// <summary>
/// The ball, tagged "Player". GameController finds it by that tag and reaches its Rigidbody,
/// SpriteRenderer and Collider through it.
/// </summary>
public class Player : MonoBehaviour {

}
