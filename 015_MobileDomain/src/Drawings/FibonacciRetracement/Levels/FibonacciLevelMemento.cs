/*
 * Stores the state of one Fibonacci level.
 */
using System;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
    public class FibonacciLevelMemento
    {
        public bool IsDisplayed { get; set; }
        public double Percentage { get; set; }
        /// <summary>
        /// A new Guid is created for every instance, and loading through the map overwrites it.
        /// </summary>
        public Guid InstanceId { get; set; } = Guid.NewGuid();
    }
}
