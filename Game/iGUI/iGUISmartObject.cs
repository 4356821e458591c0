/*
 * In the editor, once codeTypeName resolves to a type, the component is added to this GameObject
 * and the serialized componentCreated flag keeps it from being added again. In play mode it writes
 * that component, once, into the root's runtime code object field named variableName.
 */
using System;
using UnityEngine;

namespace iGUI
{
	[ExecuteInEditMode]
	public class iGUISmartObject:MonoBehaviour
	{
		public string variableName="_noname_";
		
		public Type codeType;
		public Component codeComponent;
		
		[HideInInspector]
		public string codeTypeName;
		
		[HideInInspector]
		public string script;
		[HideInInspector]
		public string scriptAbsolutePath;
		[HideInInspector]
		public string scriptRelativePath;

		[HideInInspector][SerializeField]
		private bool componentCreated;

		private bool isInjected=false;
		
		void Update()
		{
			if(!Application.isPlaying)
			{
				if(!componentCreated)
				{
					if(TypeHelper.findType(codeTypeName)!=null)
					{
						codeComponent = gameObject.AddComponent(codeTypeName);
						if(codeComponent!=null)
						{
							codeType=codeComponent.GetType();
							componentCreated=true;
						}
					}
				}
			}else
			{
				if(!isInjected)
				{
					iGUIElement element=GetComponent<iGUIElement>();
					if(element!=null)
					{
						if(element.root!=null)
						{
							if(element.root.codeComponentRuntime!=null)
							{
								var field=element.root.codeTypeRuntime.GetField(variableName);

								if(field!=null)
								{
									field.SetValue(element.root.codeComponentRuntime,codeComponent);
								}
								// Set once the root's runtime code component exists, even if no
								// field matched, so the attempt repeats each frame until then.
								isInjected=true;
							}
						}
					}
				}
			}
		}
	}
}
