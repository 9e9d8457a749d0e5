/*
 * Keeps items in insertion order, with their weights in a parallel list and a running total. Add
 * returns the bucket so calls can be chained, and Choose scales one random roll by the total and
 * walks the list, subtracting weights until the roll falls inside one.
 */
using System.Collections.Generic;

namespace PixelEngine
{
    /// <summary>
    /// Picks one of its items, each as likely as its weight.
    /// </summary>
    public class RandomBucket<T>
    {
        private PixRandom random;
        private List<T> items = new List<T>();
        private List<float> weights = new List<float>();
        private float totalWeight;

        public RandomBucket()
            : this(PixGameBase.Random)
        {
        }

        public RandomBucket(PixRandom random)
        {
            this.random = random;
        }

        public RandomBucket<T> Add(T item, float weight)
        {
            items.Add(item);
            weights.Add(weight);
            totalWeight += weight;
            return this;
        }

        public T Choose()
        {
            float roll = random.Next() * totalWeight;
            // If no item has a positive weight this default comes back; if the roll passes every
            // weight, the last positive-weight item is kept.
            T chosen = default(T);
            for (int i = 0; i < items.Count; i++)
            {
                if (weights[i] <= 0)
                {
                    continue;
                }
                chosen = items[i];
                // Weights 1 and 3 with a roll of 2.5: 2.5 is not under 1 and leaves 1.5, which is
                // under 3, so the second item wins.
                if (roll < weights[i])
                {
                    break;
                }
                roll -= weights[i];
            }
            return chosen;
        }
    }
}
