using System.Collections.Generic;
using UnityEngine;

[System.Serializable]//necesitas estar seguro que esta estructura es serializable para que pueda e guardada
public class game
{
	public List<nivel> niveles; //aca se sotrera la inf de nuestros niveles 
	public int nivelActual; //aca sabremos lo cual nivel se est√† ejecutando
	public int mundoActual; //aca sabremos en cual mundo estamos
	public int nivelMax = 25; //tipo de nivel maximo que tenemos guardados 
	public int nivelMaxSuperado; //guarda el valor del nivel maximo superado


	public game()
	{

		niveles = new List<nivel>();

		// Builds nivelMax empty levels, 25 by default, and unlocks only the first.
		for (int x = 0; x < nivelMax; x++)
		{
			niveles.Add(new nivel(0, 0, 0));
		}
		Debug.Log("niveles creados " + niveles.Count);
		niveles[0].unlock();
	}

	public void addDatatolevel(int score, float tiempo, int level, int estrellas)//van a guardar la info que llegue a este level
	{
		// level is a zero-based index; values outside 0 to nivelMax-1 throw.
		nivel temp = niveles[level];
		temp.setScore(score);
		temp.setTiempo(tiempo);
		temp.setStars(estrellas);
	}

	public bool checktotallevels()
	{
		if (niveles.Count == nivelMax)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public void unlockNextlevel()//va a realizar el desbloqueo del proximo nivel
	{
		// Throws when nivelActual is the last level, because index nivelActual+1 does not exist.
		niveles[nivelActual + 1].unlock();
	}

}
