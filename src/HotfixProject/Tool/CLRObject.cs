/*
 * Groups typed lists of booleans, strings, numbers, Unity transforms, game objects, behaviours and
 * plain objects in one class. MainCLRObject allocates every one of them empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotFixProject.Tool
{
    class CLRObject
    {
        private List<bool> bools;
        private List<string> strings;
        private List<int> ints;
        private List<float> floats;
        private List<double> doubles;
        private List<Transform> Transforms;
        private List<GameObject> GameObjects;
        private List<object> objects;
        private List<MonoBehaviour> MonoBehaviours;
        /// <summary>
        /// Replaces each list with a new empty one, so any earlier contents are dropped. Until this
        /// runs, every field is null.
        /// </summary>
        private void MainCLRObject()
        {
            bools = new List<bool>();
            strings = new List<string>();
            ints = new List<int>();
            floats = new List<float>();
            doubles = new List<double>();
            Transforms = new List<Transform>();
            GameObjects = new List<GameObject>();
            objects = new List<System.Object>();
            MonoBehaviours = new List<MonoBehaviour>();
        }
    }
}
