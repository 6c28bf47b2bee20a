/*
 * Base for a pool filled up front. Initialize stores the parent, calls the subclass's
 * CreateCachingObject cachingCount times to append each result, then calls OnInitialize.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    public abstract class CachingObjectPool<T> where T : class
    {
        private List<T> _cachingObjects = new List<T>();
        protected Transform _parent;

        public List<T> cachingObjects
        {
            get
            {
                return _cachingObjects;
            }
        }

        public void Initialize(int cachingCount, Transform parent)
        {
            _parent = parent;

            // A second Initialize call appends to the existing list rather than replacing it.
            for (int i = 0; i < cachingCount; ++i)
            {
                T newObj = CreateCachingObject();
                _cachingObjects.Add(newObj);
            }

            OnInitialize();
        }

        public abstract T CreateCachingObject();

        protected virtual void OnInitialize() { }

        /// <summary>
        /// A subclass that doesn't override this always gets -1, meaning no free object.
        /// </summary>
        public virtual int GetUnUseObjectIndex()
        {
            // 현재 사용하지 않는 유닛을 찾는다.
            return -1;
        }
    }
}
