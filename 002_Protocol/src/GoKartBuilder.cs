/*
 * Base factory that creates a plain kart for the race.
 */
using UnityEngine;

public class GoKartBuilder {

	public GoKartBuilder()
	{

	}

	public virtual GoKart Build()
	{
		return new GoKart();
	}
}
