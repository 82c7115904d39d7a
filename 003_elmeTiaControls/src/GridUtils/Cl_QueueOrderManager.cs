/*
 * Renumbers entities that carry a 1-based position number when one of them is moved or removed.
 * The constructor turns a property selector into a PropertyInfo, and every method reads and writes
 * that property by reflection through GetValue and SetValue. Entities are changed in place, and
 * the sequence itself is never reordered or resized. The methods assume the numbers run from 1 to
 * Count with no gaps or duplicates. MoveUp and MoveDown swap an entity with a neighbour, the
 * Move*Object methods shift every number between the old and new slot by one, and RemoveObject
 * closes the gap left by a removed entity.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using System.Linq.Expressions;
using System;

namespace elmeTia.Controls.GridUtils
{
    /// <summary>
    /// Zarządza kolejnością.
    /// </summary>
    /// <typeparam name="T">Encja.</typeparam>
    public class Cl_QueueOrderManager<T> where T : class
    {
        /// <summary>
        /// The int property that holds each entity's position, set once from the selector.
        /// </summary>
        readonly PropertyInfo vrcPropertyInfo;

        /// <summary>
        /// Zarządza kolejnością.
        /// </summary>
        /// <param name="vrpFieldSelector">Pole, po którym będzie następowała zmiana kolejności.</param>
        public Cl_QueueOrderManager(Expression<Func<T, int>> vrpFieldSelector)
        {
            Expression vrlBody = vrpFieldSelector;
            if (vrlBody is LambdaExpression) 
            {
                // Only the lambda body is inspected; q => q.No leaves the member access q.No.
                vrlBody = ((LambdaExpression)vrlBody).Body;
            }
            switch (vrlBody.NodeType) 
            {
                case ExpressionType.MemberAccess: 
                    // A field access also has the MemberAccess node type but fails this cast. A
                    // selector that needs a conversion, such as one over a non-int property, has a
                    // Convert body and reaches the throw below.
                    vrcPropertyInfo = (PropertyInfo)((MemberExpression)vrlBody).Member;
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Przesunięcie do góry
        /// </summary>
        /// <param name="vrpQueueToOrder">Kolejka</param>
        /// <param name="vrpEntityToMoveUp">Encja przesunięta do góry</param>
        public void MoveUp(IEnumerable<T> vrpQueueToOrder, T vrpEntityToMoveUp)
        {
            var vrlOrderNoEntity = GetValue(vrpEntityToMoveUp);

            // Position 1 is already first, so nothing changes.
            if (vrlOrderNoEntity > 1)
            {
                // SingleOrDefault throws InvalidOperationException if two entities share the
                // number, and finding none leaves both entities unchanged. Example: moving 3 up
                // gives it 2, and the former 2 becomes 3.
                var vrlQueueBeforeObject = vrpQueueToOrder.SingleOrDefault(q => GetValue(q) == vrlOrderNoEntity - 1);

                if (vrlQueueBeforeObject != null)
                {
                    // Zmiana wartości: przesuwanego
                    SetValue(vrpEntityToMoveUp, GetValue(vrlQueueBeforeObject));

                    // Zmiana wartości: poprzedzającego
                    SetValue(vrlQueueBeforeObject, vrlOrderNoEntity);
                }
            }
        }

        /// <summary>
        /// Przesunięcie w dół
        /// </summary>
        /// <param name="vrpQueueToOrder">Kolejka</param>
        /// <param name="vrpEntityToMoveDown">Encja przesunięta w dół</param>
        public void MoveDown(IEnumerable<T> vrpQueueToOrder, T vrpEntityToMoveDown)
        {
            var vrlOrderNoEntity = GetValue(vrpEntityToMoveDown);

            // The last position equals Count, so an entity at Count or beyond is not moved.
            if (vrlOrderNoEntity < vrpQueueToOrder.Count())
            {
                // Moving 2 down in 1..4 gives it 3, and the former 3 gets 2.
                var vrlQueueAfterObject = vrpQueueToOrder.SingleOrDefault(q => GetValue(q) == vrlOrderNoEntity + 1);

                if (vrlQueueAfterObject != null)
                {
                    // Zmiana wartości: przesuwanego
                    SetValue(vrpEntityToMoveDown, GetValue(vrlQueueAfterObject));

                    // Zmiana wartości: następnego
                    SetValue(vrlQueueAfterObject, vrlOrderNoEntity);
                }
            }
        }

        /// <summary>
        /// Przesunięcie przed-obiekt
        /// </summary>
        /// <param name="vrpQueueToOrder">Kolejka</param>
        /// <param name="vrpEntityToOrder">Encja do uporządkowania</param>
        /// <param name="vrpBeforeEntity">Encja przed którą została przesunięta pozycja.</param>
        public void MoveBeforeObject(IEnumerable<T> vrpQueueToOrder, T vrpEntityToOrder, T vrpBeforeEntity)
        {
            var vrlOrderNoEntity = GetValue(vrpEntityToOrder);

            if (vrpBeforeEntity != null)
            {
                var vrlBeforeEntityOrderNo = GetValue(vrpBeforeEntity);
                // True when the entity moves to a smaller number, towards the front.
                var vrlMoveDirectionDown = vrlOrderNoEntity > vrlBeforeEntityOrderNo;

                // The entity takes the target's number; in the first branch below this is its
                // final value.
                SetValue(vrpEntityToOrder, vrlBeforeEntityOrderNo);

                if (vrlMoveDirectionDown)
                {
                    // Example: 5 before 2 gives the entity 2, and the former 2, 3, 4 become 3, 4,
                    // 5. OrderBy buffers the queue while Where tests each number as it is
                    // enumerated, so each entity is tested once, before it is shifted.
                    foreach (var vrlEntity in vrpQueueToOrder.OrderBy(q => GetValue(q)).Where(q => GetValue(q) >= vrlBeforeEntityOrderNo && GetValue(q) < vrlOrderNoEntity && q != vrpEntityToOrder))
                    {
                        SetValue(vrlEntity, GetValue(vrlEntity) + 1);
                    }
                }
                else
                {
                    // Example: 2 before 5 gives the entity 4, and former 3, 4 become 2, 3.
                    // Passing the entity itself changes nothing.
                    SetValue(vrpEntityToOrder, Math.Max(vrlOrderNoEntity, vrlBeforeEntityOrderNo - 1));
                    foreach (var vrlEntity in vrpQueueToOrder.OrderBy(q => GetValue(q)).Where(q => GetValue(q) < vrlBeforeEntityOrderNo && GetValue(q) > vrlOrderNoEntity && q != vrpEntityToOrder))
                    {
                        SetValue(vrlEntity, GetValue(vrlEntity) - 1);
                    }
                }
            }
            else
            {
                // Jeśli kolejka jest pusta wystarczy przypisać jej 1, w innym wypadku wykorzystana jest metoda do zmiany numeru kolejności
                if (vrpQueueToOrder.Count() > 1)
                {
                    // A null target moves the entity to the end, but only if its number is below
                    // Count; at Count it is already last.
                    if (vrpQueueToOrder.Count() > vrlOrderNoEntity)
                    {
                        SetValue(vrpEntityToOrder, vrpQueueToOrder.Count());

                        // Example: in 1..5, entity 2 becomes 5 and the former 3, 4, 5 become 2, 3,
                        // 4. The entity is excluded because its new number would also pass the
                        // filter.
                        foreach (var vrlEntity in vrpQueueToOrder.OrderBy(q => GetValue(q)).Where(q => GetValue(q) > vrlOrderNoEntity && q != vrpEntityToOrder))
                        {
                            SetValue(vrlEntity, GetValue(vrlEntity) - 1);
                        }
                    }
                }
                else
                {
                    // Reached when the queue holds at most one entity, which then becomes position
                    // 1.
                    SetValue(vrpEntityToOrder, 1);
                }
            }
        }

        /// <summary>
        /// Przesunięcie za-obiektem.
        /// </summary>
        /// <param name="vrpQueueToOrder">Kolejka.</param>
        /// <param name="vrpEntityToOrder">Encja przesunięta.</param>
        /// <param name="vrpAfterEntity">Encja za którą została umieszczona encja przesunięta.</param>
        public void MoveAfterObject(IEnumerable<T> vrpQueueToOrder, T vrpEntityToOrder, T vrpAfterEntity)
        {
            var vrlOrderNoEntity = GetValue(vrpEntityToOrder);

            if (vrpAfterEntity != null)
            {
                var vrlAfterEntityOrderNo = GetValue(vrpAfterEntity);
                // True when the entity now sits after the target and moves towards the front.
                var vrlMoveDirectionDown = vrlOrderNoEntity > vrlAfterEntityOrderNo;

                // This is final in the first branch; the other branch overwrites it.
                SetValue(vrpEntityToOrder, vrlAfterEntityOrderNo + 1);

                if (vrlMoveDirectionDown)
                {
                    // Example: 5 after 2 gives the entity 3, and the former 3, 4 become 4, 5.
                    foreach (var vrlEntity in vrpQueueToOrder.OrderBy(q => GetValue(q)).Where(q => GetValue(q) > vrlAfterEntityOrderNo && GetValue(q) < vrlOrderNoEntity && q != vrpEntityToOrder))
                    {
                        SetValue(vrlEntity, GetValue(vrlEntity) + 1);
                    }
                }
                else
                {
                    // Moving towards the end, the entity takes the target's own number, because
                    // the target and those between shift down by one. Example: 2 after 5 gives the
                    // entity 5, and the former 3, 4, 5 become 2, 3, 4. Placing an entity after
                    // itself changes nothing.
                    SetValue(vrpEntityToOrder, vrlAfterEntityOrderNo);

                    foreach (var vrlEntity in vrpQueueToOrder.OrderBy(q => GetValue(q)).Where(q => GetValue(q) <= vrlAfterEntityOrderNo && GetValue(q) > vrlOrderNoEntity && q != vrpEntityToOrder))
                    {
                        SetValue(vrlEntity, GetValue(vrlEntity) - 1);
                    }
                }
            }
            else
            {
                // Jeśli kolejka jest pusta wystarczy przypisać jej 1, w innym wypadku wykorzystana jest metoda do zmiany numeru kolejności
                if (vrpQueueToOrder.Count() > 1)
                {
                    // Same end-of-queue handling as in MoveBeforeObject.
                    if (vrpQueueToOrder.Count() > vrlOrderNoEntity)
                    {
                        SetValue(vrpEntityToOrder, vrpQueueToOrder.Count());

                        foreach (var vrlEntity in vrpQueueToOrder.OrderBy(q => GetValue(q)).Where(q => GetValue(q) > vrlOrderNoEntity && q != vrpEntityToOrder))
                        {
                            SetValue(vrlEntity, GetValue(vrlEntity) - 1);
                        }
                    }
                }
                else
                {
                    SetValue(vrpEntityToOrder, 1);
                }
            }
        }

        /// <summary>
        /// Usunięcie z kolejki.
        /// </summary>
        /// <param name="vrpQueueToOrder">Kolejka</param>
        /// <param name="vrpEntityToRemove">Encja do usunięcia</param>
        public void RemoveObject(IEnumerable<T> vrpQueueToOrder, T vrpEntityToRemove)
        {
            // With one entity or none, there is nothing to renumber.
            if (vrpQueueToOrder.Count() > 1)
            {
                int vrlRemovedObjectOrderNo = GetValue(vrpEntityToRemove);
                // Every entity numbered above the removed one moves down by one: removing 2 from
                // 1..4 turns 3, 4 into 2, 3. The removed entity keeps its own number and stays in
                // the sequence.
                foreach (var vrlEntity in vrpQueueToOrder.OrderBy(q => GetValue(q)).Where(q => GetValue(q) > vrlRemovedObjectOrderNo))
                {
                    SetValue(vrlEntity, GetValue(vrlEntity) - 1);
                }
            }
        }

        void SetValue(T vrpEntity, int vrpValue)
        {
            vrcPropertyInfo.SetValue(vrpEntity, vrpValue, null);
        }

        int GetValue(T vrpEntity)
        {
            return Convert.ToInt32(vrcPropertyInfo.GetValue(vrpEntity, null));
        }
    }
}
