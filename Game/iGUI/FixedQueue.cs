/*
 * A fixed-capacity buffer that keeps the most recent items, newest first at index 0; queuing past
 * capacity drops the oldest from the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace iGUI {
	public class FixedQueue<T>{
		private int size;
		private List<T> list;
		
		public FixedQueue(int capacity){
			this.size = capacity;
			list = new List<T> ();
		}
		
		public void Queue(T element){
			// Inserting at 0 shifts all items, so First is the newest and Last the oldest.
			list.Insert(0,element);
			if(list.Count > size){
				list.RemoveAt(list.Count-1);
			}
		}
		
		public T First
		{
			get{
				// First and Last throw on an empty queue.
				return list[0];
			}
		}
		
		public T Last{
			get{
				return list[list.Count -1];
			}
		}
		
		public void Clear(){
			list.Clear ();
		}
		
		public int Count{
			get{
				return list.Count;
			}
		}
		
		public T Get(int i){
			return list[i];
		}
	}
}
