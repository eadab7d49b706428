/*
 * A subclass of NameMe_pp that adds nothing of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameNpc_pp : NameMe_pp {

}
