/*
 * Declares a component whose only content is a nested enum of two buff kinds.
 */
using UnityEngine;

public class CollectableBuff : MonoBehaviour
{

    public enum Type {
        Speed,
        Energy,
    }
}
