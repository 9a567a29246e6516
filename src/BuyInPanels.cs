/*
 * Three scripts with no members, each added to one panel object.
 */
using UnityEngine;

public class UIHoldemBuyIn : MonoBehaviour {
}

public class UISitAndGoBuyIn : MonoBehaviour {
}

public class UIShootOutBuyIn : MonoBehaviour {
}
