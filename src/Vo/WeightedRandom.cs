using System.Collections.Generic;
using UnityEngine;
namespace Vo
{
    /// <summary>
    /// Picks one of its choices in proportion to their weights; with no choice, the default.
    /// </summary>
    public class WeightedRandom<T>
    {
        private readonly List<T> choices = new List<T>();
        private readonly List<float> weights = new List<float>();
        private float totalWeight;

        public void AddChoice(T choice, float weight)
        {
            choices.Add(choice);
            weights.Add(weight);
            totalWeight += weight;
        }

        public T Select()
        {
            var roll = Random.Range(0f, totalWeight);
            for (int i = 0; i < choices.Count; i++)
            {
                if (roll < weights[i])
                {
                    return choices[i];
                }

                roll -= weights[i];
            }

            return default;
        }
    }
}
