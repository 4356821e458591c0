/*
 * Stores one queued Unity message: its kind, method name, target GameObjects and Components, and
 * send option. Send delivers it with the gesture as the single argument. Subscription creates
 * these in its messaging chain methods and calls Send on each after the Do callbacks. Send walks
 * the GameObject targets first, then the Component targets, using the Unity call that matches the
 * type.
 */
using UnityEngine;

namespace MobileInputRuntime
{
    public class UnityMessage
    {
        public UnityMessageType type;
        public string methodName;
        public GameObject[] targetGameObjects;
        public Component[] targetComponents;

        /// <summary>
        /// This initializer is always overwritten by the constructor's parameter, whose own default
        /// is the same option.
        /// </summary>
        public SendMessageOptions sendMessageOption = SendMessageOptions.DontRequireReceiver;

        public UnityMessage(UnityMessageType type, string methodName, GameObject[] targetGameObjects, Component[] targetComponents, SendMessageOptions sendMessageOption = SendMessageOptions.DontRequireReceiver)
        {
            this.type = type;

            this.methodName = methodName;

            this.targetGameObjects = targetGameObjects;
            this.targetComponents = targetComponents;

            this.sendMessageOption = sendMessageOption;
        }

        /// <summary>
        /// Both arrays must be non-null; Subscription passes an empty array for the kind it does
        /// not use. A type outside the three cases sends nothing.
        /// </summary>
        public void Send(Gesture gesture)
        {
            switch (type)
            {
                case UnityMessageType.Broadcast:
                    {
                        int count = targetGameObjects.Length;
                        for (int i = 0; i < count; i++)
                        {
                            GameObject go = targetGameObjects[i];
                            // BroadcastMessage reaches the object and all its children, calling
                            // methodName on every script that has it.
                            go.BroadcastMessage(methodName, gesture, sendMessageOption);
                        }

                        count = targetComponents.Length;
                        for (int i = 0; i < count; i++)
                        {
                            Component component = targetComponents[i];
                            component.BroadcastMessage(methodName, gesture, sendMessageOption);
                        }
                    }
                    break;

                case UnityMessageType.SendMessage:
                    {
                        int count = targetGameObjects.Length;
                        for (int i = 0; i < count; i++)
                        {
                            GameObject go = targetGameObjects[i];
                            // SendMessage reaches only the scripts on the object itself.
                            go.SendMessage(methodName, gesture, sendMessageOption);
                        }

                        count = targetComponents.Length;
                        for (int i = 0; i < count; i++)
                        {
                            Component component = targetComponents[i];
                            component.SendMessage(methodName, gesture, sendMessageOption);
                        }
                    }
                    break;

                case UnityMessageType.SendMessageUpwards:
                    {
                        int count = targetGameObjects.Length;
                        for (int i = 0; i < count; i++)
                        {
                            GameObject go = targetGameObjects[i];
                            // SendMessageUpwards reaches the object and each of its ancestors.
                            go.SendMessageUpwards(methodName, gesture, sendMessageOption);
                        }

                        count = targetComponents.Length;
                        for (int i = 0; i < count; i++)
                        {
                            Component component = targetComponents[i];
                            component.SendMessageUpwards(methodName, gesture, sendMessageOption);
                        }
                    }
                    break;
            }
        }
    }
}
