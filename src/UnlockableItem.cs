/*
 * Serializable value describing one purchasable item: its sprite, cost, name, purchased state and
 * description, all set together by the constructor.
 */
using UnityEngine;

[System.Serializable]
public struct UnlockableItem
{
    public Sprite ItemImage;
    public int Cost;
    public string Name;
    public bool Purchased;
    public string Description;

    public UnlockableItem(Sprite itemImage, int cost, string name, bool purchased, string description)
    {
        ItemImage = itemImage;
        Cost = cost;
        Name = name;
        Purchased = purchased;
        Description = description;
    }
}
