/*
 * A subclass of OnClickNPC_pp that inherits every button behaviour unchanged.
 */
using UnityEngine;

public class OnClickFriend_pp : OnClickNPC_pp {
	
}
