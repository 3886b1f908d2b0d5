/*
 * Factory variant that builds a kart steered from network packets.
 */
using UnityEngine;

public class GoNetKartBuilder : GoKartBuilder {

	public GoNetKartBuilder()
	{

	}

	public override GoKart Build()
	{
		return new GoNagivationNetKart();
	}
}
