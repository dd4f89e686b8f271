/*
 * Tracks the Fibonacci retracement drawings in the main-thread drawing repository and, whenever
 * one reports updated levels, stores those levels as the last edited ones. The constructor hooks
 * the drawings already present and then listens for additions and removals, so a retracement's
 * LevelsUpdated handler is attached while it is in the repository. Dispose removes the repository
 * handlers first and then detaches every retracement still listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;

namespace Mobile.Infrastructure.Drawings.FibonacciRetracement.Levels
{
    [Export(InstanceKind.Single, typeof(IFibonacciLevelsObserver))]
    public class FibonacciLevelsObserver : IFibonacciLevelsObserver, IDisposable
    {
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly ILastEditedFibonacciLevels _lastEditedFibonacciLevels;

        public FibonacciLevelsObserver(IMainThreadDrawingRepository drawingRepository, ILastEditedFibonacciLevels lastEditedFibonacciLevels)
        {
            _drawingRepository = drawingRepository;
            _lastEditedFibonacciLevels = lastEditedFibonacciLevels;
            // Existing items are handled before ItemsAdded is hooked, so drawings present at
            // construction are subscribed too.
            Subscribe(_drawingRepository.Items);
            _drawingRepository.Items.ItemsAdded += Subscribe;
            _drawingRepository.Items.ItemsRemoved += Unsubscribe;
        }

        private void Unsubscribe(IEnumerable<IMainThreadDrawing> drawings)
        {
            // OfType skips drawings that are not retracements, so other drawing kinds are never
            // hooked or unhooked.
            foreach (var fibonacci in drawings.OfType<IMainThreadFibonacciRetracement>())
            {
                fibonacci.LevelsUpdated -= OnLevelsUpdated;
            }
        }

        private void Subscribe(IEnumerable<IMainThreadDrawing> drawings)
        {
            foreach (var fibonacci in drawings.OfType<IMainThreadFibonacciRetracement>())
            {
                fibonacci.LevelsUpdated += OnLevelsUpdated;
            }
        }

        private void OnLevelsUpdated(IMainThreadFibonacciRetracement fibonacciRetracement)
        {
            // Whichever retracement raised the event last overwrites the stored levels, which the
            // memento factory then reads for new retracements.
            _lastEditedFibonacciLevels.SetLevels(fibonacciRetracement.Levels);
        }

        public void Dispose()
        {
            _drawingRepository.Items.ItemsAdded -= Subscribe;
            _drawingRepository.Items.ItemsRemoved -= Unsubscribe;
            Unsubscribe(_drawingRepository.Items);
        }
    }
}
