/*
 * Describes one recipe ingredient by template name, display name, icon and two amounts: Quantity
 * and QuantityConsumed. The three-argument constructor sets the two amounts separately.
 */
using System;

namespace RealmExplorer.Rpg.Items.Crafting
{
  public class CraftIngredient
  {
    public string TemplateName { get; set; }
    public UInt16 IconId { get; set; }
    public string Name { get; set; }
    public float Quantity { get; set; }
    public float QuantityConsumed { get; set; }

    public CraftIngredient()
    {
    }

    public CraftIngredient(string templateName, float quantity, float quantityConsumed)
    {
      TemplateName = templateName;
      Quantity = quantity;
      QuantityConsumed = quantityConsumed;
    }

    /// <summary>
    /// Sets QuantityConsumed equal to Quantity, so passing 2 sets both amounts to 2.
    /// </summary>
    public CraftIngredient(string templateName, float quantity)
    {
      TemplateName = templateName;
      Quantity = quantity;
      QuantityConsumed = quantity;
    }
  }
}
