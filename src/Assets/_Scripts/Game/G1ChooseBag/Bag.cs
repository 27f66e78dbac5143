/*
 * A serializable pair of color and form factor. Quest1.Clone copies it field by field, so cloned
 * quests share no Bag objects.
 */
using System;
using Assets._Scripts.All;

namespace Assets._Scripts.Game.G1ChooseBag
{
    [Serializable]
    public class Bag : ICloneable {
	    public Colors Color;
	    public FormFactor FormFactor;

        public object Clone()
        {
            return new Bag {Color = Color, FormFactor = FormFactor};
        }
    }
}
