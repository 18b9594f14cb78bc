/*
 * Helpers for hotfix UI code: one reuses or clones pooled component instances from a template
 * under a root transform, the other resolves the icon sprite for a price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotfixProject.Component;
using ILRuntimeMain;
using UnityEngine;

    namespace HotfixProject
    {
        public static class MethodExtension
        {
            /// <summary>
            /// Returns the component for slot index, reusing spawned[index] if it exists, or else
            /// cloning the template's GameObject under spawnRoot and adding it to spawned; it then
            /// advances index. For example, with two spawned and index 2, a clone is made, spawned
            /// grows to three and index becomes 3.
            /// </summary>
            public static T GetOneComp<T>(this T template, ref int index,List<T> spawned, Transform spawnRoot,bool toLast = false) where T : ComponentBase
            {
                // The template is activated before any cloning so that a clone is created active,
                // and it is hidden again afterwards.
                if (!template.Owner.GetMono().gameObject.activeInHierarchy)
                {
                    template.Owner.GetMono().gameObject.SetActive(true);
                }
                T item;
                if (index < spawned.Count)
                {
                    item = spawned[index];
                }
                else
                {
                    GameObject go = UnityEngine.Object.Instantiate(template.Owner.GetMono().gameObject, spawnRoot);
                    ILRuntimeComponent mono = go.GetComponent<ILRuntimeComponent>();
                    ComponentManager.TryGetComponent(mono, out ComponentBase comp);
                    item  = comp as T;
                    spawned.Add(item);
                }

                if (item.Owner.GetMono().transform.parent != spawnRoot) item.Owner.GetMono().transform.SetParent(spawnRoot);
                if (template.Owner.GetMono().gameObject.activeInHierarchy)
                {
                    template.Owner.GetMono().gameObject.SetActive(false);
                }

                index++;
                item.Owner.GetMono().gameObject.SetActive(true);
                if(toLast)item.Owner.GetMono().transform.SetAsLastSibling();
                return item;
            }

            /// <summary>
            /// The icon of the item a price is paid in (its TargetID), from the host's item table.
            /// </summary>
            public static Sprite GetIcon(Table.Price price)
            {
                var item = QuaviNor.Table.ItemManager.Instance.GetItem(price.TargetID);
                return item == null ? null : item.GetSprite();
            }
        }
    }
