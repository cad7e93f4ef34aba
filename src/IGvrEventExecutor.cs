/*
 * Declares three generic methods with the same signatures as ExecuteEvents.Execute,
 * ExecuteHierarchy and GetEventHandler, each limited to IEventSystemHandler types, so event
 * dispatch can go through an object rather than the static class.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>Executes pointer events on game objects.</summary>
public interface IGvrEventExecutor {
  bool Execute<T>(GameObject target,
                  BaseEventData eventData,
                  ExecuteEvents.EventFunction<T> functor)
    where T : IEventSystemHandler;

  GameObject ExecuteHierarchy<T>(GameObject root,
                                 BaseEventData eventData,
                                 ExecuteEvents.EventFunction<T> callbackFunction)
    where T : IEventSystemHandler;

  GameObject GetEventHandler<T>(GameObject root)
    where T : IEventSystemHandler;
}
