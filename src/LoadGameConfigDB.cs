/*
 * Builds the UI and element tables from JSON text assets in Resources when the scene wakes, then
 * answers ID lookups from the UI table. Other scripts must use Instance only after this Awake has
 * run, or it is still null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the UI and element tables from Resources when the scene wakes, and looks rows up by ID.
/// </summary>
public class LoadGameConfigDB : MonoBehaviour
{
	public static LoadGameConfigDB Instance = null;
	public GameUIDataTable m_GameUIDataTable;
	public GameElementDataTable m_GameElementDataTable;

	void Awake()
	{
		Instance = this;
		m_GameUIDataTable = LoadTable<GameUIDataTable>("GameUIDataTable");
		m_GameElementDataTable = LoadTable<GameElementDataTable>("GameElementDataTable");
	}

	T LoadTable<T>(string name) where T : ScriptableObject
	{
		T table = ScriptableObject.CreateInstance<T>();
		// CreateInstance gives an empty table, and FromJsonOverwrite fills its fields from the
		// asset's JSON text.
		JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>(name).text, table);
		return table;
	}

	public ThemeInfo GetThemeInfo(int id)
	{
		// Find returns the first matching row, or the type's default when no ID matches.
		return m_GameUIDataTable.ThemeList.Find(theme => theme.ID == id);
	}

	public ShopBuyRoleInfo GetShopBuyRoleInfo(int id)
	{
		return m_GameUIDataTable.ShopRoleList.Find(role => role.ID == id);
	}

	public List<ShopBuyRoleInfo> GetShopRoleAll()
	{
		// Returns the table's own list, so callers' changes alter the table.
		return m_GameUIDataTable.ShopRoleList;
	}
}
