/*
 * Lists each property a rod type can have across its levels, once each, together with the first
 * level where it appears. BeforeSetup saves the root's local scale and AfterSetup restores it, and
 * both revalidate the widget hierarchy. The scroll returns to its minimum position after Setup and
 * again after each window animation.
 */
using Dallato;
using Dallato.Scrolls;
using System;
using UnityEngine;
using Assets.Code.StateMachines.Animations;
using System.Collections;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Player;
using System.Collections.Generic;
using Assets.Code.View.Elements;

namespace Assets.Code.View.Windows
{
	public class GearInfoPopup : Gui.Window, Dallato.ISetupable<RodContentModel>
	{
	    [SerializeField]
	    private VirtualElementGroup virtualGroup;
	    [SerializeField]
	    private RodPropertyContentSlotElement elementPrefab;
	    [SerializeField]
	    private GameObject root;
	    [SerializeField]
	    private AdvancedScroll scroll;

	    public override Hashtable BeforeSetup()
	    {
	        Hashtable values = new Hashtable();
	        values["scale"] = TweenValue.GetLocalScale(root);
	        root.GetComponent<Widget>().RevalidateHierarchy();
	        return values;
	    }

	    public void Setup(RodContentModel model)
	    {
	        // The element list is rebuilt from scratch on every Setup.
	        virtualGroup.elements.Clear();
	        
            HashSet<RodPropertyContentModel> rodProperties = new HashSet<RodPropertyContentModel>();

	        // Levels are numbered from 1 to LevelCount inclusive.
	        for (int i = 1; i <= model.LevelCount; i++)
	        {
	            model.GetLevel(i).AllPossibleProperties.ForEach(p => 
	            {
	                // The set keeps only the first occurrence, so a property found in levels 2 and
	                // 4 appears once, labelled with level 2.
	                if (!rodProperties.Contains(p))
	                {
	                    VirtualElement ve = new VirtualElement(virtualGroup, elementPrefab.gameObject);
	                    ve.CustomData["model"] = p;
	                    // Model and level are stored on the element, and the setup callback reads
	                    // them back from the element it is given.
	                    ve.CustomData["level"] = i;
	                    ve.OnSetup.Add((_g, _e, _go) =>
	                    {
	                        _go.GetComponent<RodPropertyContentSlotElement>().Setup((RodPropertyContentModel)_e.CustomData["model"], (int)_e.CustomData["level"]);
	                    });
	                    virtualGroup.elements.Add(ve);

	                    rodProperties.Add(p);
	                }
	            });
	        }

	        virtualGroup.NotifyElementListChanged();

	        scroll.Revalidate();
	        scroll.MoveToPosition(scroll.MinPosition, false, true);
	    }

	    public override void AfterSetup(Hashtable values)
	    {
	        TweenValue.SetLocalScale(root, (Vector3)values["scale"]);
	        root.GetComponent<Widget>().RevalidateHierarchy();
	    }

	    public override void AfterAnimation(AnimationType type)
	    {
	        base.AfterAnimation(type);

	        // The scroll reset is repeated once the window animation ends, so the list starts at
	        // its minimum position after opening.
	        scroll.Revalidate();
	        scroll.MoveToPosition(scroll.MinPosition, false, true);
	    }
	}
}
