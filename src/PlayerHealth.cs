/*
 * Health starts at 100; Attack subtracts the damage with no lower bound.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	
	public int health = 100;
	
	public void Attack(int damage)
	{
		health -= damage;
	}
}
