/*
 * Runs rule packages: each package pairs conditions, all of which must hold, with actions run when
 * they do. ConditionManager updates every package each tick, executes those whose conditions are
 * satisfied, and drops a package after execution only if its actions include AT_DELETE_ON_EXECUTE;
 * otherwise it fires again on every tick its conditions stay satisfied.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    public class ConditionsContainer
    {
        public List<Condition> conditions = new List<Condition>();
        public void Update(GameModelTime gameModelTime)
        {
            foreach (Condition condition in conditions)
            {
                condition.Update(gameModelTime);
            }
        }
        /// <summary>
        /// All conditions must be satisfied; an empty list counts as satisfied, so a package
        /// without conditions fires on its first update.
        /// </summary>
        public bool isSatisfied()
        {
            foreach (Condition condition in conditions)
            {
                if (false == condition.isSatisfied())
                {
                    return false;
                }
            }

            return true;
        }
    }
    public class ConditionPackage
    {
        public ConditionsContainer conditionsContainer = new ConditionsContainer();
        public ActionsContainer actionsContainer = new ActionsContainer();

        public string _name;

        public ConditionPackage(string name)
        {
            _name = name;
        }
        /// <summary>
        /// The new package shares the same condition and action List objects as rhs, so adding to
        /// either list shows in both packages.
        /// </summary>
        public ConditionPackage(ConditionPackage rhs)
        {
            conditionsContainer.conditions = rhs.conditionsContainer.conditions;   // Condition Class is immutable, no worries about shallow copy
            actionsContainer.actions = rhs.actionsContainer.actions;
            _name = rhs._name;
        }
        public void Update(GameModelTime gameModelTime)
        {
            conditionsContainer.Update(gameModelTime);
        }
        public void Execute()
        {
            actionsContainer.Execute();
        }
        public bool isSatisfied()
        {
            return (conditionsContainer.isSatisfied());
        }

        public override string ToString()
        {
            return _name;
        }
    }
    public class ConditionManager
    {
        private List<ConditionPackage> conditionPackages = new List<ConditionPackage>();
        public void Update(GameModelTime gameModelTime)
        {
            // Count is re-read each pass, so the loop follows removals made inside it.
            for (int i = 0; i < conditionPackages.Count; i++)
            {
                ConditionPackage conditionPackage = conditionPackages[i];
                conditionPackage.Update(gameModelTime);
                if (conditionPackage.isSatisfied())
                {
                    conditionPackage.Execute();

                    // Removing at i shifts the rest down, so i is stepped back to visit the
                    // package that moved into slot i.
                    if (conditionPackage.actionsContainer.Contains(Action.Type.AT_DELETE_ON_EXECUTE))
                    {
                        conditionPackages.RemoveAt(i);
                        i--;
                    }
                }
            }

        }
        public void Add(ConditionPackage conditionPackage)
        {
            conditionPackages.Add(conditionPackage);
        }
        /// <summary>
        /// Linear scan by name; true if any package has it.
        /// </summary>
        public bool exists(string name)
        {
            foreach (ConditionPackage conditionPackage in conditionPackages)
            {
                if (conditionPackage._name == name)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Removes every package with this name, not just the first.
        /// </summary>
        public void Delete(string name)
        {
            for (int i = 0; i < conditionPackages.Count; i++)
            {
                if (conditionPackages[i]._name == name)
                {
                    conditionPackages.RemoveAt(i);
                    i--;
                }
            }
        }

        public void Clear()
        {
            conditionPackages.Clear();
        }
    }
}
