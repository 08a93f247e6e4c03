using UnityEngine;

[System.Serializable]

public class nivel
{
	public bool islocked = true;
	public bool clear;
	public int score;
	public float tiempo;
	public int estrellas;

	/// <summary>
	/// Lock and clear flags are not parameters; they keep their field defaults.
	/// </summary>
	public nivel(int score, float tiempo, int estrellas)//constructor de la clase a la cual vamos a usar para guardar info del juego
	{
		this.score = score;
		this.tiempo = tiempo;
		this.estrellas = estrellas;
	}


	public void setScore(int score)
	{
		this.score = score;
	}

	public void setTiempo(float tiempo)
	{
		this.tiempo = tiempo;
	}

	public void setStars(int stars)
	{
		this.estrellas = stars;
	}

	public void unlock()
	{
		islocked = false;
	}

	public void clearlevel()
	{
		clear = true;
	}

}
