/*
 * Keeps a list of strings for found notes, starting empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class Notes : MonoBehaviour {
	
	public List<string> foundNotes = new List<string>();
}
