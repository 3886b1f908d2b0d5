using System.Collections.Generic;

/// <summary>
/// A dictionary keyed by three keys, such as TextManager's [type][id][field]. Reading a key that
/// was never set throws KeyNotFoundException, as Dictionary does.
/// </summary>
public class KeyPairDictonary<K1, K2, K3, V>
{
	private Dictionary<K1, Dictionary<K2, Dictionary<K3, V>>> dict_ = new Dictionary<K1, Dictionary<K2, Dictionary<K3, V>>>();

	public V this[K1 k1, K2 k2, K3 k3]
	{
		get
		{
			return dict_[k1][k2][k3];
		}
		set
		{
			Dictionary<K2, Dictionary<K3, V>> second;
			if (!dict_.TryGetValue(k1, out second))
			{
				second = new Dictionary<K2, Dictionary<K3, V>>();
				dict_.Add(k1, second);
			}
			Dictionary<K3, V> third;
			if (!second.TryGetValue(k2, out third))
			{
				third = new Dictionary<K3, V>();
				second.Add(k2, third);
			}
			third[k3] = value;
		}
	}

	public bool ContainsKey(K1 k1, K2 k2, K3 k3)
	{
		Dictionary<K2, Dictionary<K3, V>> second;
		Dictionary<K3, V> third;
		return dict_.TryGetValue(k1, out second) && second.TryGetValue(k2, out third) && third.ContainsKey(k3);
	}
}
