using System;
using System.Collections.Generic;
using System.Linq;
using Dallato;
using UnityEngine;

namespace Assets.Code.Utils
{
    public static class Helper
    {
        /// <summary>
        /// Opens the address in the device's browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Application.OpenURL(url);
        }

        /// <summary>
        /// The list kept under the key, made and added to the dictionary when the key has none yet.
        /// </summary>
        public static List<TValue> GetListFromDictionary<TKey, TValue>(IDictionary<TKey, List<TValue>> dictionary, TKey key)
        {
            List<TValue> list;
            if (!dictionary.TryGetValue(key, out list))
            {
                list = new List<TValue>();
                dictionary.Add(key, list);
            }
            return list;
        }

        /// <summary>
        /// Updates each model that a proto matches with that proto. With create, the list follows the
        /// protos: a proto that matches no model adds the model created from it, and models no
        /// proto matches are removed. Without create (null), only the matched models change.
        /// </summary>
        public static void UpdateModelsWithProtos<TModel, TProto>(List<TModel> models, IEnumerable<TProto> protos,
            Func<TModel, TProto, bool> match, Func<TProto, TModel> create, Action<TModel, TProto> update)
        {
            var matched = new HashSet<TModel>();
            foreach (TProto proto in protos)
            {
                TModel model = models.FirstOrDefault(m => match(m, proto));
                if (model != null)
                {
                    update(model, proto);
                    matched.Add(model);
                }
                else if (create != null)
                {
                    model = create(proto);
                    models.Add(model);
                    matched.Add(model);
                }
            }
            if (create != null)
            {
                models.RemoveAll(m => !matched.Contains(m));
            }
        }

        /// <summary>
        /// Fills ranking with a model per proto, highest score first. Equal scores share a place:
        /// scores 9, 9, 5 take places 1, 1, 3.
        /// </summary>
        public static void CreateSortedRanking<TProto, TModel>(IEnumerable<TProto> protos, List<TModel> ranking,
            Func<TProto, int> score, Func<TProto, int, TModel> create)
        {
            List<TProto> sorted = protos.OrderByDescending(score).ToList();
            ranking.Clear();
            int place = 0;
            for (int i = 0; i < sorted.Count; i++)
            {
                if (i == 0 || score(sorted[i]) != score(sorted[i - 1]))
                {
                    place = i + 1;
                }
                ranking.Add(create(sorted[i], place));
            }
        }

        /// <summary>
        /// Shows the models on the elements in order, one each, and hides the elements left without a model.
        /// </summary>
        public static void SetupElementsListWithModels<TElement, TModel>(List<TElement> elements, List<TModel> models,
            Func<TElement, ISetupable<TModel>> setupable) where TElement : Component
        {
            for (int i = 0; i < elements.Count; i++)
            {
                bool hasModel = i < models.Count;
                elements[i].gameObject.SetActive(hasModel);
                if (hasModel)
                {
                    setupable(elements[i]).Setup(models[i]);
                }
            }
        }

        /// <summary>
        /// Every value of the enum, in the order declared.
        /// </summary>
        public static IEnumerable<T> GetAllEnumValues<T>() where T : Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
