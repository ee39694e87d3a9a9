// Stand-in for the graph controls' data collection: it keeps the latest points up to its
// capacity.
using System.Collections.Generic;

namespace NationalInstruments.Controls
{
    public class ChartCollection<TX, TY>
    {
        private readonly int capacity;
        private readonly Queue<KeyValuePair<TX, TY>> points = new Queue<KeyValuePair<TX, TY>>();

        public ChartCollection(int capacity)
        {
            this.capacity = capacity;
        }

        /// <summary>
        /// Adds the pairs in order, dropping the oldest points past the capacity.
        /// </summary>
        public void Append(TX[] x, TY[] y)
        {
            for (int i = 0; i < x.Length && i < y.Length; i++)
            {
                points.Enqueue(new KeyValuePair<TX, TY>(x[i], y[i]));
                if (points.Count > capacity)
                {
                    points.Dequeue();
                }
            }
        }

        public void Clear()
        {
            points.Clear();
        }
    }
}
