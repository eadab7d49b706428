/*
 * A subclass of NameMe_pp that adds no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class NamePlayer_pp : NameMe_pp {
	
	
}
