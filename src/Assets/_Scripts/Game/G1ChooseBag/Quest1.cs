/*
 * One quest: how many bags the player must deliver, and the bag list, which Clone copies deeply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets._Scripts.Game.G1ChooseBag
{
    [Serializable]
    public class Quest1 : ICloneable
    {

	    public int Count;		//Колличество элементов в каждом нужном наборе
	    public List<Bag> Bags;

        /// <summary>
        /// Used only by Clone's object initializer.
        /// </summary>
        private Quest1() {}

        public Quest1(int count)
        {
            Count = count;
            // Capacity is set to count, which RandomQuestInit reads as the number of bags to add.
            Bags = new List<Bag>(count);
        }

        public Quest1(params Bag[] bags)
        {
            Count = bags.Length;
            Bags = new List<Bag>(bags);
        }

        public object Clone()
        {
            var bags = new List<Bag>(Count);
            bags.AddRange(Bags.Select(b => (Bag) b.Clone()));
            
            return new Quest1
            {
                Count = Count,
                Bags = bags
            };
        }
    }
}
