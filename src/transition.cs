/*
 * Declares an empty StateMachineBehaviour, which adds no behaviour to any animator state it is
 * attached to.
 */
using UnityEngine;

public class transition : StateMachineBehaviour
{
}
