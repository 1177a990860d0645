/*
 * Maps the private counter num to a particle color: listed values give blue, green, red or yellow,
 * and every other value falls back to grey.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeColor : MonoBehaviour {
	public List<ParticleSystem> parSystem;
	private int num;

	Color getColor()
	{
		if(num == 0 || num == 18 || num == 19)
		{
			return Color.blue;
		}
		else if(num == 1 || num == 12 || num == 16)
		{
			return Color.green;
		}
		else if(num == 3 || num == 9 || num == 20)
		{
			return Color.red;
		}
		else if(num == 4 || num == 10 || num == 11 || num == 17)
		{
			return Color.yellow;
		}
		return Color.grey;
	}
}
