using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and builds what its job needs, as a scene would.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Host.Clear();
	}

	protected static AttributeCharac Weight(string name, bool heavy)
	{
		AttributeCharac charac = new GameObject(name).AddComponent<AttributeCharac>();
		charac.characName = name;
		charac.isHeavy = heavy;
		return charac;
	}

	protected static CharacteristicsHandler Handler(GameObject owner, params ACharacteristic[] characs)
	{
		CharacteristicsHandler handler = owner.AddComponent<CharacteristicsHandler>();
		handler.characsList.AddRange(characs);
		return handler;
	}
}
