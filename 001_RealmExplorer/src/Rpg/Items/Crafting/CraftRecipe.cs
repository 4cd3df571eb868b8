/*
 * Names a craftable item by template, icon, display name and index, with an ingredient list that
 * stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace RealmExplorer.Rpg.Items.Crafting
{
  public class CraftRecipe
  {
    public string TemplateName { get; set; }
    public UInt16 IconId { get; set; }
    public string Name { get; set; }
    public byte Index { get; set; }
    public List<CraftIngredient> CraftIngredients { get; set; }
  }
}
