/*
 * Builds shared gray and default sprite materials, keeps this object across scene loads, and
 * instantiates each configured prefab as its child so they persist with it.
 */
using UnityEngine;

/// <summary>
/// 所有单利管理器的工厂
/// </summary>
public class Managers : Singleton<Managers>
{
    public Material GrayMaterial { get; private set; }
    public Material NormalMaterial { get; private set; }

	[SerializeField]
	GameObject[] ManagerProtys;

	void Start()
	{
        GrayMaterial = new Material(Shader.Find("Custom/Gray"));
        NormalMaterial = new Material(Shader.Find("Sprites/Default"));

		DontDestroyOnLoad(gameObject);

		foreach(var item in ManagerProtys)
		{
            Instantiate(item, transform);
		}
	}
}
