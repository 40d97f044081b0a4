/*
 * Each ResourceChecker subclass instance adds its check() to a static list when constructed.
 * AutoCheckResource.Check then walks that list, running one checker per call of the loop body it
 * passes to AsynUITask.RunLoop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
    //资源检查代理
    public abstract class ResourceChecker
    {
        public abstract void check();

        public ResourceChecker()
        {
            // The lambda puts off the virtual call to check() until the list is run, so the
            // subclass's check is not invoked from this base constructor.
            AutoCheckResource.AddResourceChecker(() => check());
        }
    }

    public static class AutoCheckResource {
        static LinkedList<Action> checkers = new LinkedList<Action>();

        public static void Check() {
            CollectResourceChecker.Collect();

            int progress = 0;
            var node = checkers.First;
            if (node != null) {
                AsynUITask.RunLoop(() =>
                {
                    if (node != null)
                    {
                        var act = node.Value;
                        node = node.Next;
                        act.SafeRun();

                        ++progress;
                    }

                    // Returns true once progress matches the list count, for example after the
                    // third call when three checkers are registered.
                    return progress >= checkers.Count;
                }, null, () => { });
            }
        }

        public static void AddResourceChecker(Action resChecker) {
            checkers.AddLast(resChecker);
        }
    }

    public class CollectResourceChecker {
        CollectResourceChecker() {
        }

        public static void Collect() {
            new CollectResourceChecker();
        }
    }
}
